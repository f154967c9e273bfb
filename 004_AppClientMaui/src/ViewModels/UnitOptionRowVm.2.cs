/*
 * Holds one unit category as an editable row, built from a category or settings snapshot and
 * convertible back to either. The factories store the key and raw options privately, show each
 * option wrapped in parentheses, and pick the selection by a clamped index. ToSnapshot maps the
 * shown selection back to an index in the raw options, and ToCategory reuses that result.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.WellFiles;

namespace App.Client.Maui.ViewModels;

public sealed partial class UnitOptionRowVm : ObservableObject
{
    [ObservableProperty]
    string name = string.Empty;

    [ObservableProperty]
    string selectedUnit = string.Empty;

    [ObservableProperty]
    bool isEditable = true;

    readonly ObservableCollection<string> unitChoices = new();
    public ObservableCollection<string> UnitChoices => unitChoices;

    string key = string.Empty;
    /// <summary>
    /// Raw, unwrapped options are kept so conversions back return the original strings, not the
    /// display forms.
    /// </summary>
    string[] unitOptions = Array.Empty<string>();

    /// <summary>
    /// Create a row from a <see cref="VeldaNexUnitCategory"/>.
    /// </summary>
    public static UnitOptionRowVm From(VeldaNexUnitCategory cat, bool editable)
    {
        return FromSnapshot(new App.Core.Settings.UnitCategorySnapshot
        {
            Key = cat.Key,
            Name = cat.Name,
            UnitOptions = cat.UnitOptions,
            SelectedIndex = cat.SelectedIndex
        }, editable);
    }

    public static UnitOptionRowVm FromSnapshot(App.Core.Settings.UnitCategorySnapshot cat, bool editable)
    {
        var row = new UnitOptionRowVm
        {
            key = cat.Key,
            unitOptions = cat.UnitOptions,
            Name = cat.Name,
            IsEditable = editable
        };
        row.UnitChoices.Clear();
        foreach (var o in cat.UnitOptions)
        {
            // For example, "m" is shown as "(m)", while "(ft)" stays as it is.
            row.UnitChoices.Add(o.StartsWith('(') ? o : $"({o})");
        }

        // The index is clamped: 5 with three options picks index 2, -1 picks 0. With no options
        // the selection becomes "" and then "()".
        var selectedRaw = cat.UnitOptions.Length == 0
            ? string.Empty
            : cat.UnitOptions[Math.Clamp(cat.SelectedIndex, 0, cat.UnitOptions.Length - 1)];
        row.SelectedUnit = selectedRaw.StartsWith('(') ? selectedRaw : $"({selectedRaw})";
        return row;
    }

    /// <summary>Convert back to a settings snapshot.</summary>
    public App.Core.Settings.UnitCategorySnapshot ToSnapshot()
    {
        var selectedIndex = 0;
        if (!string.IsNullOrWhiteSpace(SelectedUnit))
        {
            var normalized = SelectedUnit.Trim('(', ')');
            // Case is ignored. "(ft)" trims to "ft" and matches option "ft". An option stored as
            // "(ft)" matches by the third test.
            selectedIndex = Array.FindIndex(unitOptions, option =>
                string.Equals(option, normalized, StringComparison.OrdinalIgnoreCase)
                || string.Equals($"({option})", SelectedUnit, StringComparison.OrdinalIgnoreCase)
                || string.Equals(option, SelectedUnit, StringComparison.OrdinalIgnoreCase));
            // With no match, the index falls back to 0, the first option.
            if (selectedIndex < 0)
            {
                selectedIndex = 0;
            }
        }

        return new App.Core.Settings.UnitCategorySnapshot
        {
            Key = key,
            Name = Name,
            UnitOptions = unitOptions,
            SelectedIndex = selectedIndex
        };
    }

    /// <summary>Convert back to a <see cref="VeldaNexUnitCategory"/>.</summary>
    public VeldaNexUnitCategory ToCategory()
    {
        // The index comes from ToSnapshot so that both conversions resolve the selection the same
        // way.
        return new VeldaNexUnitCategory
        {
            Key = key,
            Name = Name,
            UnitOptions = unitOptions,
            SelectedIndex = ToSnapshot().SelectedIndex
        };
    }
}
