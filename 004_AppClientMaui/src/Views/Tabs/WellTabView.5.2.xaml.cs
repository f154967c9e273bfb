using App.Client.Maui.Localization;
namespace App.Client.Maui.Views.Tabs;

public partial class WellTabView : ContentView
{
	/// <summary>
	/// Row bindings read the item; lock state and options come from Root's BindingContext.
	/// </summary>
	public WellTabView()
	{
		InitializeComponent();

		// The header fields, the open-hole and drill-string rows and the drill string / bit section are built in code.
		void Field(string caption, View input) => HeaderFields.Add(new VerticalStackLayout { WidthRequest = 150, Children = { new Label { Text = caption, FontSize = 11 }, input } });
		Field("Report no.", CreateReportNoEntry());
		Field("User report no.", CreateUserReportNoEntry());
		Field("Date", CreateReportDatePicker());
		Field("Time", CreateReportTimePicker());
		Field("Activity", CreateActivityEntry());
		Field("Engineer", CreateEngineerEntry());
		Field("Cell", CreateCellEntry());
		Field("Office", CreateOfficeEntry());
		Field("Email", CreateEmailEntry());
		Field("MD", CreateMdEntry());
		Field("TVD", CreateTvdEntry());
		Field("Inc", CreateIncEntry());
		Field("Azi", CreateAziEntry());
		Field("WOB", CreateWobEntry());
		Field("Rot. weight", CreateRotWeightEntry());
		Field("S/O weight", CreateSoWeightEntry());
		Field("P/U weight", CreatePuWeightEntry());
		Field("RPM", CreateRpmEntry());
		Field("Insight", CreateWellSheetInsightEditor());
		BindableLayout.SetItemTemplate(OpenHoleList, new DataTemplate(CreateOpenHoleRow));
		BindableLayout.SetItemTemplate(DrillStringList, new DataTemplate(CreateDrillStringRow));
		DrillStringAndBitHost.Content = BuildDrillStringAndBitSection();
	}
}
