/*
 * Holds one row of the specification grid. Label and Value raise change notifications when set,
 * while Key, IsText and ChoiceOptions are fixed when the row is built.
 */
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

/// <summary>Row of the specification grid.</summary>
public partial class MudSpecRowVm : ObservableObject
{
    [ObservableProperty]
    private string _label = string.Empty;

    /// <summary>Definition key.</summary>
    public string Key { get; init; } = string.Empty;

    /// <summary>
    /// Takes the first specification row whose second item equals Key and returns its first item,
    /// or an empty string when that item is null.
    /// </summary>
    public string Quantity =>
        MudPropertyDefinitions.SpecificationRows.FirstOrDefault(p => p.Item2 == Key).Item1 ?? string.Empty;

    [ObservableProperty]
    private string _value = string.Empty;

    public bool IsText { get; init; }

    public IReadOnlyList<string>? ChoiceOptions { get; init; }

    /// <summary>
    /// True only when ChoiceOptions is non-null and has at least one entry.
    /// </summary>
    public bool IsChoice => ChoiceOptions is { Count: > 0 };
}
