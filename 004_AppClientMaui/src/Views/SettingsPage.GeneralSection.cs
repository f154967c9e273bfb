/*
 * Builds the general settings panel of the settings page in code, as a vertical stack of switches,
 * labels, entries and a button. Each control uses compiled lambda bindings, which resolve against
 * the binding context that reaches the returned view and expect it to be a SettingsViewModel.
 * Toggles and entry text write user changes back to the view model through the default two-way
 * modes of those properties. The caller's converter and parameter decide, from the view model's
 * selected section, whether the language subsection shows.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class SettingsPage : ContentPage, IOverlayContentPage
{
    /// <summary>
    /// Each call creates a fresh control tree; nothing is cached, so calling it twice yields two
    /// independent panels bound to the same view model.
    /// </summary>
    private View BuildGeneralSettingsSection(IValueConverter sectionConverter, object sectionConverterParameter)
    {
        var autoSaveSwitch = new Switch();
        autoSaveSwitch.SetBinding(Switch.IsToggledProperty, static (SettingsViewModel vm) => vm.AutoSaveOnReportSwitch);
        // The accessibility description reuses the visible caption, so screen readers announce the
        // same localized text the label shows.
        autoSaveSwitch.SetBinding(SemanticProperties.DescriptionProperty, static (SettingsViewModel vm) => vm.LblAutoSave);
        var autoSaveLabel = new Label { VerticalOptions = LayoutOptions.Center };
        autoSaveLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblAutoSave);

        var periodicAutosaveSwitch = new Switch();
        periodicAutosaveSwitch.SetBinding(Switch.IsToggledProperty, static (SettingsViewModel vm) => vm.EnablePeriodicAutosave);
        periodicAutosaveSwitch.SetBinding(SemanticProperties.DescriptionProperty, static (SettingsViewModel vm) => vm.LblPeriodicAutosave);
        var periodicAutosaveLabel = new Label { VerticalOptions = LayoutOptions.Center };
        periodicAutosaveLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblPeriodicAutosave);

        var warningsSwitch = new Switch();
        warningsSwitch.SetBinding(Switch.IsToggledProperty, static (SettingsViewModel vm) => vm.ShowCalculationWarnings);
        warningsSwitch.SetBinding(SemanticProperties.DescriptionProperty, static (SettingsViewModel vm) => vm.LblWarnings);
        var warningsLabel = new Label { VerticalOptions = LayoutOptions.Center };
        warningsLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblWarnings);

        var outputFolderLabel = new Label();
        outputFolderLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblOutputFolder);
        var outputFolderEntry = new Entry { HorizontalOptions = LayoutOptions.Fill };
        outputFolderEntry.SetBinding(Entry.TextProperty, static (SettingsViewModel vm) => vm.DefaultOutputDirectory);
        outputFolderEntry.SetBinding(SemanticProperties.DescriptionProperty, static (SettingsViewModel vm) => vm.LblOutputFolder);
        var browseButton = new Button();
        browseButton.SetBinding(Button.TextProperty, static (SettingsViewModel vm) => vm.BtnBrowse);
        // The cast gives the lambda the ICommand type that Button.CommandProperty takes.
        browseButton.SetBinding(Button.CommandProperty, static (SettingsViewModel vm) => (System.Windows.Input.ICommand)vm.PickOutputFolderCommand);
        browseButton.SetBinding(SemanticProperties.DescriptionProperty, static (SettingsViewModel vm) => vm.BtnBrowse);

        // The star column gives the entry whatever width remains and the auto column sizes the
        // button to its text. For example, a 400-wide row with an 80-wide button leaves 312 for
        // the entry after the 8 spacing.
        var outputFolderRow = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
            ColumnSpacing = 8
        };
        outputFolderRow.Add(outputFolderEntry, 0, 0);
        outputFolderRow.Add(browseButton, 1, 0);

        var decimalPlacesLabel = new Label();
        decimalPlacesLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblDecimalPlaces);
        // The numeric keyboard only shapes the on-screen keyboard; the value still reaches
        // DecimalPlacesText as a string.
        var decimalPlacesEntry = new Entry { Keyboard = Keyboard.Numeric };
        decimalPlacesEntry.SetBinding(Entry.TextProperty, static (SettingsViewModel vm) => vm.DecimalPlacesText);
        decimalPlacesEntry.SetBinding(SemanticProperties.DescriptionProperty, static (SettingsViewModel vm) => vm.LblDecimalPlaces);

        var languageSection = new VerticalStackLayout { Spacing = 8 };
        // Only this subsection's visibility follows the converter's result for SelectedSection, so
        // the controls above it stay visible whatever section is selected.
        languageSection.SetBinding(
            IsVisibleProperty,
            static (SettingsViewModel vm) => vm.SelectedSection,
            converter: sectionConverter,
            converterParameter: sectionConverterParameter);
        var displayLanguageLabel = new Label();
        displayLanguageLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblDisplayLanguage);
        languageSection.Add(displayLanguageLabel);

        // The order of the children fixes the top-to-bottom order on screen, with 12 units between
        // rows.
        return new VerticalStackLayout
        {
            Spacing = 12,
            Children =
            {
                new HorizontalStackLayout { Spacing = 8, Children = { autoSaveSwitch, autoSaveLabel } },
                new HorizontalStackLayout { Spacing = 8, Children = { periodicAutosaveSwitch, periodicAutosaveLabel } },
                new HorizontalStackLayout { Spacing = 8, Children = { warningsSwitch, warningsLabel } },
                outputFolderLabel,
                outputFolderRow,
                decimalPlacesLabel,
                decimalPlacesEntry,
                languageSection
            }
        };
    }
}
