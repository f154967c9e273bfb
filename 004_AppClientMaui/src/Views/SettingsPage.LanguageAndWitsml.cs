/*
 * Builds the language and WITSML connection part of the settings page in code, binding every
 * control to a SettingsViewModel with typed lambda bindings, so the page's binding context must be
 * that view model for them to resolve. The language picker and its hint come first. The WITSML
 * fields, HTTP switch and test button sit in an inner stack whose visibility depends on the view
 * model's selected section.
 */
using Microsoft.Maui.Controls;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Localization;

namespace App.Client.Maui.Views;

public partial class SettingsPage : ContentPage, IOverlayContentPage
{
    /// <summary>
    /// The caller supplies the converter and key. The converter receives SelectedSection as its
    /// value and witsmlSectionKey as its parameter, and its result decides whether the WITSML stack
    /// is shown.
    /// </summary>
    private View BuildLanguageAndWitsmlSection(IValueConverter sectionVisibilityConverter, object witsmlSectionKey)
    {
        var languagePicker = new Picker();
        languagePicker.SetBinding(Picker.ItemsSourceProperty, static (SettingsViewModel vm) => vm.LanguageOptions);
        // TwoWay makes a language chosen in the picker write back to SelectedLanguage, not just
        // display it.
        languagePicker.SetBinding(Picker.SelectedItemProperty, static (SettingsViewModel vm) => vm.SelectedLanguage, BindingMode.TwoWay);
        languagePicker.SetBinding(Picker.TitleProperty, static (SettingsViewModel vm) => vm.LblDisplayLanguage);

        var languageHintLabel = new Label();
        languageHintLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblLanguageHint);

        var witsmlHintLabel = new Label();
        witsmlHintLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblWitsmlHint);

        var serverLabel = new Label();
        serverLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblWitsmlServer);

        var serverEntry = new Entry();
        // Entry.Text binds two-way by default in MAUI, so typed text flows back into the view
        // model. The same holds for the username, password and switch bindings below.
        serverEntry.SetBinding(Entry.TextProperty, static (SettingsViewModel vm) => vm.WitsmlServerUrl);
        serverEntry.SetBinding(Entry.PlaceholderProperty, static (SettingsViewModel vm) => vm.LblWitsmlServer);

        var usernameLabel = new Label();
        usernameLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblWitsmlUsername);

        var usernameEntry = new Entry();
        usernameEntry.SetBinding(Entry.TextProperty, static (SettingsViewModel vm) => vm.WitsmlUsername);
        usernameEntry.SetBinding(Entry.PlaceholderProperty, static (SettingsViewModel vm) => vm.LblWitsmlUsername);

        var passwordLabel = new Label();
        passwordLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblWitsmlPassword);

        // IsPassword masks the typed characters on screen.
        var passwordEntry = new Entry { IsPassword = true };
        passwordEntry.SetBinding(Entry.TextProperty, static (SettingsViewModel vm) => vm.WitsmlPassword);
        passwordEntry.SetBinding(Entry.PlaceholderProperty, static (SettingsViewModel vm) => vm.LblWitsmlPassword);

        var allowHttpSwitch = new Switch();
        allowHttpSwitch.SetBinding(Switch.IsToggledProperty, static (SettingsViewModel vm) => vm.WitsmlAllowHttp);
        // The switch has no text of its own, so the label's text is also given to screen readers
        // as its description.
        allowHttpSwitch.SetBinding(SemanticProperties.DescriptionProperty, static (SettingsViewModel vm) => vm.LblWitsmlAllowHttp);

        var allowHttpLabel = new Label();
        allowHttpLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblWitsmlAllowHttp);

        var testWitsmlButton = new Button();
        testWitsmlButton.SetBinding(Button.TextProperty, static (SettingsViewModel vm) => vm.BtnTestWitsml);
        // The cast gives the typed binding the ICommand type that Button.CommandProperty expects.
        testWitsmlButton.SetBinding(Button.CommandProperty, static (SettingsViewModel vm) => (System.Windows.Input.ICommand)vm.TestWitsmlCommand);

        var witsmlSection = new VerticalStackLayout
        {
            witsmlHintLabel,
            serverLabel,
            serverEntry,
            usernameLabel,
            usernameEntry,
            passwordLabel,
            passwordEntry,
            new HorizontalStackLayout { allowHttpSwitch, allowHttpLabel },
            testWitsmlButton
        };
        // Only the WITSML stack is hidden by this binding. The picker and language hint added
        // below stay visible for every SelectedSection value.
        witsmlSection.SetBinding(VisualElement.IsVisibleProperty, static (SettingsViewModel vm) => vm.SelectedSection,
            converter: sectionVisibilityConverter, converterParameter: witsmlSectionKey);

        return new VerticalStackLayout
        {
            languagePicker,
            languageHintLabel,
            witsmlSection
        };
    }
}
