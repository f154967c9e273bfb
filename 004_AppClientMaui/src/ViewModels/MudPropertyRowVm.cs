using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Entities;
using Resources;
using System.Linq;
using System.Runtime.CompilerServices;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Observable wrapper around
/// <see cref="VeldaNex.Core.Entities.MudPropertyRow"/> for two‑way binding
/// in the Mud Properties table.
/// </summary>
public partial class MudPropertyRowVm : ObservableObject
{
    /// <summary>
    /// Canonical property key string. Used to identify the property
    /// without coupling to the display label.
    /// </summary>
    public string Key { get; init; } = string.Empty;

    /// <summary>
    /// <c>true</c> for computed properties.
    /// </summary>
    public bool IsCalculated { get; init; }

    /// <summary>Display name shown in the property column, e.g. "Plastic Viscosity".</summary>
    [ObservableProperty]
    private string _label = string.Empty;

    /// <summary>
    /// Recomputed on every read and never raises change notification, which holds only because Key
    /// is init-only. Three keys share one quantity and one key has its own. Any other key takes the
    /// first matching definition's label, not this row's Label, or empty when none matches.
    /// </summary>
    public string Quantity => Key switch
    {
        var k when k == StringTable.rD() || k == StringTable.rd() || k == StringTable.rE() => StringTable.rF(),
        var k when k == StringTable.re()                                                    => StringTable.rf(),
        // Fallback: Key → Quantity via helper
        _ => VeldaNex.Core.Entities.MudPropertyDefinitions.Properties
                        .FirstOrDefault(d => d.Key == Key)?.Label ?? string.Empty
    };

    /// <summary>First value cell.</summary>
    [ObservableProperty] private string _slot0 = string.Empty;

    /// <summary>Second value cell.</summary>
    [ObservableProperty] private string _slot1 = string.Empty;

    /// <summary>Third value cell.</summary>
    [ObservableProperty] private string _slot2 = string.Empty;

    /// <summary>Fourth value cell.</summary>
    [ObservableProperty] private string _slot3 = string.Empty;
}
