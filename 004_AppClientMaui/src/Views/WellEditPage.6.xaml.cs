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
        var layout = new VerticalStackLayout();
        layout.Children.Add(CreateTextEntry(static (WellEditViewModel vm) => vm.MudCompanyName));
        layout.Children.Add(CreateTextEntry(static (WellEditViewModel vm) => vm.MudCompanyAddress));
        layout.Children.Add(CreateTextEntry(static (WellEditViewModel vm) => vm.MudCompanyPhone));
        layout.Children.Add(CreateTextEntry(static (WellEditViewModel vm) => vm.MudCompanyEmail));
        layout.Children.Add(CreateTextEntry(static (WellEditViewModel vm) => vm.MudCompanyStockPoint));
        return layout;
    }

    private View BuildLogoSection()
    {
        var layout = new VerticalStackLayout();
        // Shown only when TabVisibilityConverter maps SelectedTab with the parameter "Logos" to
        // true. The key must resolve from this page's Resources, or the indexer throws
        // KeyNotFoundException.
        layout.SetBinding(
            IsVisibleProperty,
            static (WellEditViewModel vm) => vm.SelectedTab,
            converter: (IValueConverter)Resources["TabVisibilityConverter"],
            converterParameter: "Logos");

        layout.Children.Add(CreateLogoEditor(
            static (WellEditViewModel vm) => vm.UseMudCompanyLogoOnExport,
            static (WellEditViewModel vm) => vm.MudLogoImage,
            static (WellEditViewModel vm) => vm.MudLogoLabel,
            static (WellEditViewModel vm) => vm.PickMudLogoCommand,
            static (WellEditViewModel vm) => vm.ClearMudLogoCommand));

        layout.Children.Add(CreateLogoEditor(
            static (WellEditViewModel vm) => vm.UseOperatorLogoOnExport,
            static (WellEditViewModel vm) => vm.OperatorLogoImage,
            static (WellEditViewModel vm) => vm.OperatorLogoLabel,
            static (WellEditViewModel vm) => vm.PickOperatorLogoCommand,
            static (WellEditViewModel vm) => vm.ClearOperatorLogoCommand));

        return layout;
    }

    private View BuildFooter()
    {
        var status = new Label();
        status.SetBinding(Label.TextProperty, static (WellEditViewModel vm) => vm.StatusMessage);

        var cancel = new Button { Text = "Cancel" };
        cancel.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => vm.CancelCommand);

        var apply = new Button { Text = "Apply" };
        apply.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => vm.ApplyCommand);

        var save = new Button { Text = "Save" };
        save.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => vm.SaveCommand);

        // Buttons appear left to right as cancel, apply, save.
        var buttons = new HorizontalStackLayout { cancel, apply, save };
        return new VerticalStackLayout { status, buttons };
    }

    /// <summary>
    /// All bindings here resolve against the inherited BindingContext, which must be a
    /// WellEditViewModel.
    /// </summary>
    private static Entry CreateTextEntry(Func<WellEditViewModel, string> getter)
    {
        var entry = new Entry();
        // TwoWay, so typed text updates the view model property as the user edits.
        entry.SetBinding(Entry.TextProperty, getter, BindingMode.TwoWay);
        return entry;
    }

    /// <summary>
    /// Builds one logo block from view-model selectors: the export checkbox, a preview image, a
    /// caption, then a Pick/Clear row. Both logos share this layout.
    /// </summary>
    private static View CreateLogoEditor(
        Func<WellEditViewModel, bool> useOnExport,
        Func<WellEditViewModel, ImageSource> image,
        Func<WellEditViewModel, string> label,
        Func<WellEditViewModel, ICommand> pickCommand,
        Func<WellEditViewModel, ICommand> clearCommand)
    {
        var useCheckBox = new CheckBox();
        // TwoWay, so ticking the box writes the export flag back to the view model.
        useCheckBox.SetBinding(CheckBox.IsCheckedProperty, useOnExport, BindingMode.TwoWay);

        var logo = new Image();
        // Default one-way binding, so the preview follows the view model after a pick or clear.
        logo.SetBinding(Image.SourceProperty, image);

        var logoLabel = new Label();
        logoLabel.SetBinding(Label.TextProperty, label);

        var pick = new Button { Text = "Pick" };
        pick.SetBinding(Button.CommandProperty, pickCommand);

        var clear = new Button { Text = "Clear" };
        clear.SetBinding(Button.CommandProperty, clearCommand);

        return new VerticalStackLayout
        {
            useCheckBox,
            logo,
            logoLabel,
            new HorizontalStackLayout { pick, clear }
        };
    }
}
