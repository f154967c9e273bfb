/*
 * Lets XAML bind a text property to the shared LocalizedLabels indexer by key.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Localization;

/// <summary>XAML markup: Text="{loc:Loc Key=Tab_Home}".</summary>
[ContentProperty(nameof(Key))]
public sealed class LocExtension : IMarkupExtension<BindingBase>
{
    public string Key { get; set; } = "";

    public BindingBase ProvideValue(IServiceProvider serviceProvider)
    {
        var labels = LocalizedLabels.Current;
        if (labels is null)
            return new Binding { Path = Key, Source = Key };

        // The "[key]" path targets the indexer and matches the "Item[key]" names LocalizedLabels
        // raises, so the text refreshes on language or unit changes.
        var binding = new Binding { Path = "[" + Key + "]", Source = labels };
        binding.Mode = BindingMode.OneWay;
        return binding;
    }

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
}
