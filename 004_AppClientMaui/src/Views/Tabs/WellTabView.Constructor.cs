/*
 * Builds the tab's code-made parts once the XAML is loaded: each input from a Create* method gets
 * a localized caption and joins HeaderFields, both row lists get code-built templates, and the
 * drill string and bit section fills its host. InitializeComponent must run first, because the
 * named elements used here only exist after it.
 */
using App.Client.Maui.Localization;
namespace App.Client.Maui.Views.Tabs;

public partial class WellTabView : ContentView
{
	public WellTabView()
	{
		InitializeComponent();

		// The header fields, the open-hole and drill-string rows and the drill string / bit section are built in code.
		void Field(string key, View input)
		{
			var caption = new Label { FontSize = 11 };
			caption.SetBinding(Label.TextProperty, Localized(key));
			// Each field sits in a column 150 units wide, and the order of the Field calls below
			// is the order on screen.
			HeaderFields.Add(new VerticalStackLayout { WidthRequest = 150, Children = { caption, input } });
		}
		Field("Well_ReportNo", CreateReportNoEntry());
		Field("Well_UserReportNo", CreateUserReportNoEntry());
		Field("Col_Date", CreateReportDatePicker());
		Field("Well_Time", CreateReportTimePicker());
		Field("Well_Activity", CreateActivityEntry());
		Field("Well_Engineer", CreateEngineerEntry());
		Field("Well_Cell", CreateCellEntry());
		Field("Well_Office", CreateOfficeEntry());
		Field("Well_Email", CreateEmailEntry());
		Field("Col_MdFt", CreateMdEntry());
		Field("Col_TvdFt", CreateTvdEntry());
		Field("Col_IncDeg", CreateIncEntry());
		Field("Col_AziDeg", CreateAziEntry());
		Field("Well_Wob", CreateWobEntry());
		Field("Well_RotWt", CreateRotWeightEntry());
		Field("Well_SoWt", CreateSoWeightEntry());
		Field("Well_PuWt", CreatePuWeightEntry());
		Field("Well_Rpm", CreateRpmEntry());
		Field("Insight", CreateWellSheetInsightEditor());
		// The factory runs once per bound item, so each list item gets its own row view.
		BindableLayout.SetItemTemplate(OpenHoleList, new DataTemplate(CreateOpenHoleRow));
		BindableLayout.SetItemTemplate(DrillStringList, new DataTemplate(CreateDrillStringRow));
		DrillStringAndBitHost.Content = BuildDrillStringAndBitSection();
	}
}
