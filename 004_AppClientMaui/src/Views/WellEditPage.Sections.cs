/*
 * Builds the well edit page's sections in code rather than markup: the mud company text fields, a
 * logo section shown only for one tab, and a footer with a status line and Cancel, Apply and Save
 * buttons. Each control takes its data and commands from the page's binding context. Status and
 * footer buttons use typed lambda bindings against WellEditViewModel. Text fields and both logo
 * editors use string property paths, which are resolved only at runtime.
 */
using System;
using System.Windows.Input;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    public WellEditPage()
    {
        InitializeComponent();
    }

    private View BuildMudCompanySection()
    {
        // The fields stack top to bottom in the order they are added. Each one is bound two-way,
        // so typing writes back to the view model.
        var layout = new VerticalStackLayout();
        layout.Children.Add(CreateTextEntry(nameof(WellEditViewModel.MudCompanyName)));
        layout.Children.Add(CreateTextEntry(nameof(WellEditViewModel.MudCompanyAddress)));
        layout.Children.Add(CreateTextEntry(nameof(WellEditViewModel.MudCompanyPhone)));
        layout.Children.Add(CreateTextEntry(nameof(WellEditViewModel.MudCompanyEmail)));
        layout.Children.Add(CreateTextEntry(nameof(WellEditViewModel.MudCompanyStockPoint)));
        return layout;
    }

    private View BuildLogoSection()
    {
        var layout = new VerticalStackLayout();
        // The resource indexer throws if the key is missing, so this must run only once that
        // converter is in the page's resources. Its result for SelectedTab with the parameter
        // "Logos" decides the visibility of the whole section.
        layout.SetBinding(
            IsVisibleProperty,
            static (WellEditViewModel vm) => vm.SelectedTab,
            converter: (IValueConverter)Resources["TabVisibilityConverter"],
            converterParameter: "Logos");

        // The mud company logo block comes first, then the operator logo block, both built by the
        // same helper.
        layout.Children.Add(CreateLogoEditor(
            nameof(WellEditViewModel.UseMudCompanyLogoOnExport),
            nameof(WellEditViewModel.MudLogoImage),
            nameof(WellEditViewModel.MudLogoLabel),
            nameof(WellEditViewModel.PickMudLogoCommand),
            nameof(WellEditViewModel.ClearMudLogoCommand)));

        layout.Children.Add(CreateLogoEditor(
            nameof(WellEditViewModel.UseOperatorLogoOnExport),
            nameof(WellEditViewModel.OperatorLogoImage),
            nameof(WellEditViewModel.OperatorLogoLabel),
            nameof(WellEditViewModel.PickOperatorLogoCommand),
            nameof(WellEditViewModel.ClearOperatorLogoCommand)));

        return layout;
    }

    private View BuildFooter()
    {
        var status = new Label();
        status.SetBinding(Label.TextProperty, static (WellEditViewModel vm) => vm.StatusMessage);

        var cancel = new Button { Text = "Cancel" };
        // These typed bindings take their value only when the binding context is a
        // WellEditViewModel.
        cancel.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => (System.Windows.Input.ICommand)vm.CancelCommand);

        var apply = new Button { Text = "Apply" };
        apply.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => (System.Windows.Input.ICommand)vm.ApplyCommand);

        var save = new Button { Text = "Save" };
        save.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => (System.Windows.Input.ICommand)vm.SaveCommand);

        // Collection initializers add children in order, so the buttons read Cancel, Apply, Save
        // from left to right under the status text.
        var buttons = new HorizontalStackLayout { cancel, apply, save };
        return new VerticalStackLayout { status, buttons };
    }

    private static Entry CreateTextEntry(string path)
    {
        var entry = new Entry();
        // The path is just a member name looked up on the binding context at runtime, so nameof
        // keeps it in step with renames.
        entry.SetBinding(Entry.TextProperty, new Binding(path, BindingMode.TwoWay));
        return entry;
    }

    /// <summary>
    /// Builds one logo block from view-model property paths: the export checkbox, a preview image, a
    /// caption, then a Pick/Clear row. Both logos share this layout.
    /// </summary>
    private static View CreateLogoEditor(
        string useOnExport,
        string image,
        string label,
        string pickCommand,
        string clearCommand)
    {
        var useCheckBox = new CheckBox();
        useCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(useOnExport, BindingMode.TwoWay));

        var logo = new Image();
        // The image and caption use the default binding mode, so here they only display view-model
        // values.
        logo.SetBinding(Image.SourceProperty, new Binding(image));

        var logoLabel = new Label();
        logoLabel.SetBinding(Label.TextProperty, new Binding(label));

        var pick = new Button { Text = "Pick" };
        pick.SetBinding(Button.CommandProperty, new Binding(pickCommand));

        var clear = new Button { Text = "Clear" };
        clear.SetBinding(Button.CommandProperty, new Binding(clearCommand));

        return new VerticalStackLayout
        {
            useCheckBox,
            logo,
            logoLabel,
            new HorizontalStackLayout { pick, clear }
        };
    }
}
