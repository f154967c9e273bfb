/*
 * Builds the unit converter screen in code and binds every interactive control to a
 * UnitConverterViewModel. The constructor creates the whole control tree first and then assigns
 * the view model as BindingContext, so each binding resolves against it. A category picker, two
 * unit pickers, a value entry, a convert button and a result label are stacked vertically inside a
 * scroll view. Colours come from dynamic resources so they follow resource-dictionary changes, and
 * typed bindings read view model properties directly rather than through reflection.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;
using StringTable = Resources.StringTable;

namespace App.Client.Maui.Views;

public class UnitConverterPage : ContentPage, IOverlayContentPage
{
    public UnitConverterPage(UnitConverterViewModel vm)
    {
        BuildLayout();
        BindingContext = vm;
    }

    /// <summary>
    /// Needs no setup when shown as an overlay: any query is ignored and an already completed task
    /// is returned.
    /// </summary>
    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
        => Task.CompletedTask;

    private void BuildLayout()
    {
        Title = StringTable.Ui();
        // A dynamic resource rather than a fixed colour, so the background changes whenever the
        // referenced resource entry is replaced.
        SetDynamicResource(BackgroundColorProperty, StringTable.Ft());

        // The 520 maximum width keeps the form from stretching across wide windows, while the
        // 16-unit padding and 12-unit spacing apply at every size.
        var stack = new VerticalStackLayout
        {
            Padding = new Thickness(16),
            Spacing = 12,
            MaximumWidthRequest = 520
        };

        var subtitleLabel = new Label { FontSize = 12 };
        subtitleLabel.SetBinding(Label.TextProperty, CreateSubtitleBinding());
        subtitleLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
        stack.Children.Add(subtitleLabel);

        var categoryLabel = new Label
        {
            Text = StringTable.BFE(),
            FontSize = 11,
            FontAttributes = FontAttributes.Bold
        };
        categoryLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
        stack.Children.Add(categoryLabel);

        var categoryPicker = new Picker { AutomationId = StringTable.Bgf() };
        categoryPicker.SetBinding(Picker.ItemsSourceProperty, CreateCategoriesBinding());
        // SelectedIndex binds two-way by default in MAUI, so choosing a category writes the index
        // back to the view model.
        categoryPicker.SetBinding(Picker.SelectedIndexProperty, new Binding(StringTable.dM()));
        SemanticProperties.SetDescription(categoryPicker, StringTable.BgG());
        stack.Children.Add(categoryPicker);

        var fromLabel = new Label
        {
            Text = StringTable.Bgg(),
            FontSize = 11,
            FontAttributes = FontAttributes.Bold
        };
        fromLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
        stack.Children.Add(fromLabel);

        var fromPicker = new Picker { AutomationId = StringTable.BgH() };
        fromPicker.SetBinding(Picker.ItemsSourceProperty, CreateUnitsBinding());
        fromPicker.SetBinding(Picker.SelectedIndexProperty, new Binding(StringTable.du()));
        SemanticProperties.SetDescription(fromPicker, StringTable.Bgg());
        stack.Children.Add(fromPicker);

        var toLabel = new Label
        {
            Text = StringTable.Bgh(),
            FontSize = 11,
            FontAttributes = FontAttributes.Bold
        };
        toLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
        stack.Children.Add(toLabel);

        var toPicker = new Picker { AutomationId = StringTable.BgI() };
        // Both unit pickers show the same Units collection, but each gets its own binding object
        // from a separate factory method instead of sharing one instance.
        toPicker.SetBinding(Picker.ItemsSourceProperty, CreateUnitsPickerBinding());
        toPicker.SetBinding(Picker.SelectedIndexProperty, new Binding(StringTable.dV()));
        SemanticProperties.SetDescription(toPicker, StringTable.Bgh());
        stack.Children.Add(toPicker);

        var valueLabel = new Label
        {
            FontSize = 11,
            FontAttributes = FontAttributes.Bold
        };
        valueLabel.SetBinding(Label.TextProperty, CreateLocalizedBinding(StringTable.nZ()));
        valueLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
        stack.Children.Add(valueLabel);

        var valueEntry = new Entry
        {
            Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard,
            AutomationId = StringTable.Bgi()
        };
        valueEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.dv()));
        // The shared entry style is applied only when an application exists and its resources
        // contain the key; a value that is not a Style becomes null.
        if (Application.Current?.Resources.TryGetValue(StringTable.fI(), out var entryStyle) == true)
        {
            valueEntry.Style = entryStyle as Style;
        }
        // The label above and this accessibility description are built from the same localization
        // key, each through its own binding.
        valueEntry.SetBinding(SemanticProperties.DescriptionProperty, CreateLocalizedBinding(StringTable.nZ()));
        stack.Children.Add(valueEntry);

        var convertButton = new Button
        {
            Text = StringTable.BgJ(),
            TextColor = Color.FromArgb("#1A1A2E"),
            AutomationId = StringTable.BgK()
        };
        convertButton.SetBinding(Button.CommandProperty, new Binding(StringTable.Bgj()));
        convertButton.SetDynamicResource(BackgroundColorProperty, StringTable.Fu());
        SemanticProperties.SetDescription(convertButton, StringTable.Bgk());
        stack.Children.Add(convertButton);

        var resultCaptionLabel = new Label
        {
            Text = StringTable.BgL(),
            FontAttributes = FontAttributes.Bold,
            FontSize = 11,
            Margin = new Thickness(0, 8, 0, 0)
        };
        resultCaptionLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
        stack.Children.Add(resultCaptionLabel);

        var resultLabel = new Label
        {
            FontSize = 20,
            FontAttributes = FontAttributes.Bold
        };
        resultLabel.SetBinding(Label.TextProperty, new Binding(StringTable.cu()));
        resultLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FP());
        stack.Children.Add(resultLabel);

        // Wrapping the stack in a ScrollView lets every control stay reachable when the screen is
        // shorter than the form.
        Content = new ScrollView { Content = stack };
    }

    /// <summary>
    /// Runs the LocExtension markup extension in code, passing a service provider built around this
    /// page, and returns the binding it produces for the given key.
    /// </summary>
    private BindingBase CreateLocalizedBinding(string key)
    {
        var extension = new LocExtension { Key = key };
        return ((IMarkupExtension<BindingBase>)extension).ProvideValue(new XamlServiceProvider(this));
    }

    /// <summary>
    /// The getter returns the value with true to report that it was found; the null setter makes
    /// the binding read-only. The handler pair makes the binding listen for property changes on the
    /// view model under the name taken from StringTable.
    /// </summary>
    private static BindingBase CreateSubtitleBinding()
        => new TypedBinding<UnitConverterViewModel, string>(
            vm => (vm.Subtitle, true),
            null,
            new[] { new Tuple<Func<UnitConverterViewModel, object>, string>(vm => vm, StringTable.Y()) });

    /// <summary>
    /// Follows the same read-only pattern, supplying the collection that becomes the category
    /// picker's items.
    /// </summary>
    private static BindingBase CreateCategoriesBinding()
        => new TypedBinding<UnitConverterViewModel, ObservableCollection<string>>(
            vm => (vm.Categories, true),
            null,
            new[] { new Tuple<Func<UnitConverterViewModel, object>, string>(vm => vm, StringTable.BGF()) });

    private static BindingBase CreateUnitsBinding()
        => new TypedBinding<UnitConverterViewModel, ObservableCollection<string>>(
            vm => (vm.Units, true),
            null,
            new[] { new Tuple<Func<UnitConverterViewModel, object>, string>(vm => vm, StringTable.al()) });

    /// <summary>
    /// Produces the same binding as CreateUnitsBinding as a separate instance for the second unit
    /// picker.
    /// </summary>
    private static BindingBase CreateUnitsPickerBinding()
        => new TypedBinding<UnitConverterViewModel, ObservableCollection<string>>(
            vm => (vm.Units, true),
            null,
            new[] { new Tuple<Func<UnitConverterViewModel, object>, string>(vm => vm, StringTable.al()) });
}
