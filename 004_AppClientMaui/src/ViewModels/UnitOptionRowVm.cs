/*
 * View-model row for one unit category that shows its options wrapped in parentheses and lets the
 * user pick one. The From and FromSnapshot factories build the row from a category or a snapshot,
 * and ToSnapshot and ToCategory turn the chosen display text back into an index.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;

namespace App.Client.Maui.ViewModels;

public sealed partial class UnitOptionRowVm : ObservableObject
{
    [ObservableProperty]
    private string _name = "";

    [ObservableProperty]
    private string _selectedUnit = "";

    [ObservableProperty]
    private bool _isEditable = true;

    public ObservableCollection<string> UnitChoices { get; } = [];

    /// <summary>
    /// Holds the unwrapped key and options, so ToSnapshot can return them unchanged and look up the
    /// chosen option by its plain text.
    /// </summary>
    private string _key = "";
    private string[] _options = [];

    public static UnitOptionRowVm From(VeldaNex.Core.WellFiles.VeldaNexUnitCategory cat, bool editable)
    {
        return FromSnapshot(new global::App.Core.Settings.UnitCategorySnapshot
        {
            Key = cat.Key,
            Name = cat.Name,
            UnitOptions = cat.UnitOptions,
            SelectedIndex = cat.SelectedIndex
        }, editable);
    }

    public static UnitOptionRowVm FromSnapshot(global::App.Core.Settings.UnitCategorySnapshot cat, bool editable)
    {
        UnitOptionRowVm row = new()
        {
            _key = cat.Key,
            _options = cat.UnitOptions,
            Name = cat.Name,
            IsEditable = editable,
        };

        row.UnitChoices.Clear();
        // Wraps each option for display unless it already starts with '(', so "m" shows as "(m)".
        foreach (string option in cat.UnitOptions)
            row.UnitChoices.Add(option.StartsWith('(') ? option : $"({option})");

        // Clamps the stored index into range, so index 5 with three options selects the last
        // option and -1 selects the first.
        string selected = cat.UnitOptions.Length == 0
            ? ""
            : cat.UnitOptions[Math.Clamp(cat.SelectedIndex, 0, cat.UnitOptions.Length - 1)];

        row.SelectedUnit = selected.StartsWith('(') ? selected : $"({selected})";
        return row;
    }

    public global::App.Core.Settings.UnitCategorySnapshot ToSnapshot()
    {
        int selectedIndex = 0;
        if (!string.IsNullOrWhiteSpace(SelectedUnit))
        {
            string plain = SelectedUnit.Trim('(', ')');
            // Accepts the plain, stored or wrapped form of the selected text; when nothing
            // matches, FindIndex gives -1, which Math.Max below turns into 0.
            selectedIndex = Array.FindIndex(_options, u =>
                string.Equals(u, plain, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(u, SelectedUnit, StringComparison.OrdinalIgnoreCase) ||
                string.Equals($"({u})", SelectedUnit, StringComparison.OrdinalIgnoreCase));
        }

        return new global::App.Core.Settings.UnitCategorySnapshot
        {
            Key = _key,
            Name = Name,
            UnitOptions = _options,
            SelectedIndex = Math.Max(selectedIndex, 0)
        };
    }

    public VeldaNex.Core.WellFiles.VeldaNexUnitCategory ToCategory()
    {
        // Reuses ToSnapshot so both conversions find the selected index the same way.
        var snapshot = ToSnapshot();
        return new VeldaNex.Core.WellFiles.VeldaNexUnitCategory
        {
            Key = _key,
            Name = Name,
            UnitOptions = _options,
            SelectedIndex = snapshot.SelectedIndex,
        };
    }
}
