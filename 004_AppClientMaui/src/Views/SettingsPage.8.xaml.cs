/*
 * Supplies the binding factories and helper objects used by the settings page markup. Each static
 * factory ignores its BindingExtension argument and returns a new binding to one of three sources:
 * a SettingsViewModel member, a NavSectionVm member inside navigation item templates, or the
 * binding context itself. BindingDelegates builds caption labels from those bindings, and
 * ElementHolder keeps references to the page's layout elements.
 */
using App.Client.Maui.ViewModels;
using App.Client.Maui.Services;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Views;

public partial class SettingsPage : ContentPage, IOverlayContentPage
{
internal static BindingBase CreateFlowDirectionBinding(BindingExtension extension)
{
// The lambda fixes the source type to SettingsViewModel, so the binding only yields a value when
// the context is that view model.
return Binding.Create(static (SettingsViewModel vm) => vm.UiFlowDirection);
}

internal static BindingBase CreateNavSectionsBinding(BindingExtension extension)
{
return Binding.Create(static (SettingsViewModel vm) => vm.NavSections);
}

internal static BindingBase CreateNavKeyBinding(BindingExtension extension)
{
// The source is a single NavSectionVm, so this binding belongs inside an item template where each
// section is the context, not the page view model.
return Binding.Create(static (NavSectionVm section) => section.Key);
}

internal static BindingBase CreateNavKeyAltBinding(BindingExtension extension)
{
return Binding.Create(static (NavSectionVm section) => section.Key);
}

internal static BindingBase CreateNavLabelBinding(BindingExtension extension)
{
return Binding.Create(static (NavSectionVm section) => section.Label);
}

internal static BindingBase CreateNavKeyItemBinding(BindingExtension extension)
{
return Binding.Create(static (NavSectionVm section) => section.Key);
}

internal static BindingBase CreateUnitRowsBinding(BindingExtension extension)
{
return Binding.Create(static (SettingsViewModel vm) => vm.UnitRows);
}

internal static BindingBase CreateUnitRowBinding(BindingExtension extension)
{
// Binding.SelfPath targets the binding context object as a whole rather than one of its
// properties.
return new Binding(Binding.SelfPath);
}

internal static BindingBase CreateCurrencySymbolsBinding(BindingExtension extension)
{
return Binding.Create(static (SettingsViewModel vm) => vm.CurrencySymbols);
}

internal static BindingBase CreateCurrencyFormatsBinding(BindingExtension extension)
{
return Binding.Create(static (SettingsViewModel vm) => vm.CurrencyFormats);
}

internal static BindingBase CreateLanguageOptionsBinding(BindingExtension extension)
{
return Binding.Create(static (SettingsViewModel vm) => vm.LanguageOptions);
}

internal static BindingBase CreatePairedPhoneLabelsBinding(BindingExtension extension)
{
return Binding.Create(static (SettingsViewModel vm) => vm.PairedPhoneLabels);
}

internal static BindingBase CreateStringBinding(BindingExtension extension)
{
// BuildCaptionLabel uses this self binding, so the label shows the string that is its context.
return new Binding(Binding.SelfPath);
}

private sealed class BindingDelegates
{
public static System.Func<object> ObjectSelector;

/// <summary>
/// BuildCaptionLabel keeps no state, so this one shared instance returns a new, independent label
/// on every call.
/// </summary>
public static readonly BindingDelegates SharedInstance = new BindingDelegates();

internal object BuildCaptionLabel()
{
var label = new Label { FontSize = 11 };
label.SetBinding(Label.TextProperty, SettingsPage.CreateStringBinding(new BindingExtension()));
// The text color is looked up by key as a dynamic resource, so the label follows later changes to
// that resource without being rebuilt.
label.SetDynamicResource(Label.TextColorProperty, global::Resources2.StringTable.CaptionTextColorKey());
return label;
}
}

private sealed partial class ElementHolder
{
/// <summary>
/// These fields start out null, so readers must check each one before using it.
/// </summary>
public SettingsPage OwnerPage;
public DataTemplate HeaderTemplate;
public VerticalStackLayout ContentStack;
public VerticalStackLayout FooterStack;
public Grid HeaderGrid;
public Grid FooterGrid;
public SettingsPage BindingPage;
public INameScope NameScope;
public DataTemplate ItemTemplate;
public CollectionView ItemsView;
public Border CardBorder;
public VerticalStackLayout ActionStack;
public Grid FooterGrid2;
public ScrollView PageScroll;
}
}
