using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Localization;

/// <summary>
/// The XAML surface: <c>{l:Loc Some.Resx.Key}</c> inflates to a one-way binding on
/// <see cref="LocalizedLabels.Current"/>, whose <c>PropertyChanged</c> re-resolves every <c>{l:Loc}</c> site
/// when the language or display settings change.
/// </summary>
[ContentProperty(nameof(Key))]
public sealed class LocExtension : IMarkupExtension<BindingBase>
{
    public string Key { get; set; } = StringTable.fk();

    /// <summary>
    /// The instance is read when markup is inflated, so a page created before any labels instance
    /// exists keeps its fallback binding permanently.
    /// </summary>
    public BindingBase ProvideValue(IServiceProvider serviceProvider)
    {
        // Without a labels instance the binding falls back to showing the key itself.
        var labels = LocalizedLabels.Current;
        if (labels is null)
            return new Binding { Path = Key, Source = Key };

        var bound = new Binding();
        // The path wraps the key in indexer syntax, matching the per-key names raised by
        // RefreshAll.
        bound.Path = StringTable.aUS() + Key + StringTable.Tl();
        bound.Source = labels;
        // One-way, because the indexer has no setter.
        bound.Mode = BindingMode.OneWay;
        return bound;
    }

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
}
