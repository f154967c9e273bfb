using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Entities;
using Resources;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Observable wrapper around <see cref="MudRheologyRow"/> for two‑way binding
/// in the Mud Rheology tab.
/// </summary>
public partial class MudRheologyRowVm : ObservableObject
{
    /// <summary>
    /// Canonical property key string.
    /// </summary>
    public string Key { get; init; } = string.Empty;

    /// <summary>Detail popup title; the property key itself.</summary>
    public string Quantity => Key;

    /// <summary>
    /// <c>true</c> for computed rheology properties.
    /// </summary>
    public bool IsCalculated => Key == StringTable.rG()
        || Key == StringTable.rg();

    /// <summary>Display name for the property column, e.g. "Plastic Viscosity".</summary>
    [ObservableProperty] private string _label = string.Empty;

    /// <summary>First value cell (column 1).</summary>
    [ObservableProperty] private string _slot0 = string.Empty;

    /// <summary>Second value cell (column 2).</summary>
    [ObservableProperty] private string _slot1 = string.Empty;

    /// <summary>Third value cell (column 3).</summary>
    [ObservableProperty] private string _slot2 = string.Empty;

    /// <summary>Fourth value cell (column 4).</summary>
    [ObservableProperty] private string _slot3 = string.Empty;
}
