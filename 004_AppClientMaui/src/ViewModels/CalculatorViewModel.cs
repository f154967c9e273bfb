/*
 * Runs one calculator screen from a tool spec looked up by id. Setting ToolId, for example through
 * the "toolId" navigation query, or calling Initialize loads the spec, rebuilds the input and
 * output rows, and runs the calculation once. After that, each input row raises ValueChanged when
 * its text changes, and the view model recalculates. Results are filled by position: output i goes
 * to row i.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// One calculator screen: a spec-driven input/output pair driven by the shared tool catalog.
/// </summary>
[QueryProperty(nameof(ToolId), "toolId")]
public partial class CalculatorViewModel : ObservableObject
{
    private ToolSpec? _spec;

    [ObservableProperty]
    private string _title = "";

    [ObservableProperty]
    private string _subtitle = "";

    public ObservableCollection<CalculatorFieldVm> Fields { get; } = new();

    public ObservableCollection<CalculatorResultVm> Results { get; } = new();

    [ObservableProperty]
    private string _toolId = "";

    /// <summary>
    /// A blank id is ignored here, so the tool already loaded stays on screen.
    /// </summary>
    partial void OnToolIdChanged(string value)
    {
        if (!string.IsNullOrWhiteSpace(value))
        {
            Initialize(value);
        }
    }

    /// <summary>Loads the tool with the given id and resets its fields (to <paramref name="values"/> where given,
    /// else the defaults) and results.</summary>
    public void Initialize(string id, IReadOnlyDictionary<string, double>? values = null)
    {
        if (string.IsNullOrWhiteSpace(id))
        {
            id = "annular-velocity";
        }

        _spec = ToolCatalog.Find(id);
        // With an unknown id, _spec stays null, so Calculate returns without touching the emptied
        // rows.
        if (_spec is null)
        {
            Title = "Calculator";
            Subtitle = $"Tool \"{id}\" was not found. Open Engineering Tools to pick a calculator.";
            Fields.Clear();
            Results.Clear();
            return;
        }

        Title = _spec.Title;
        Subtitle = _spec.Subtitle;

        Fields.Clear();
        foreach (var field in _spec.Fields)
        {
            var vm = new CalculatorFieldVm
            {
                Key = field.Key,
                Label = field.Label,
                Value = (values is not null && values.TryGetValue(field.Key, out var given) ? given : field.DefaultValue).ToString("0.##"),
            };
            // The handler is attached only after the initializer has set Value, so loading the
            // rows causes no recalculation per field; the single Calculate at the end covers them.
            vm.ValueChanged += (_, _) => Calculate();
            Fields.Add(vm);
        }

        Results.Clear();
        foreach (var result in _spec.Results)
        {
            Results.Add(new CalculatorResultVm { Label = result.Label, Value = "—" });
        }

        Calculate();
    }

    [RelayCommand]
    private void Calculate()
    {
        if (_spec is null)
        {
            return;
        }

        // Text that cannot be parsed counts as 0. Field keys must be unique, or ToDictionary
        // throws.
        var values = Fields.ToDictionary(f => f.Key, f => (double)(NumberDisplay.ParseText(f.Value) ?? 0));
        IReadOnlyList<string?> outputs = _spec.Calculate(values);

        // The loop stops at the shorter list. Rows beyond the outputs keep their old text, and a
        // null output shows as a dash.
        for (var i = 0; i < Results.Count && i < outputs.Count; i++)
        {
            Results[i].Value = outputs[i] ?? "—";
        }
    }
}

/// <summary>An editable input on the calculator.</summary>
public partial class CalculatorFieldVm : ObservableObject
{
    public string Key { get; init; } = "";

    public string Label { get; init; } = "";

    [ObservableProperty]
    private string _value = "";

    /// <summary>Raised after the value changes so the calculator can re-run the calculation.</summary>
    public event EventHandler? ValueChanged;

    /// <summary>
    /// The generated setter skips equal values, so this fires only on a real change.
    /// </summary>
    partial void OnValueChanged(string value) => ValueChanged?.Invoke(this, EventArgs.Empty);
}

/// <summary>A read-only output row on the calculator.</summary>
public partial class CalculatorResultVm : ObservableObject
{
    public string Label { get; init; } = "";

    [ObservableProperty]
    private string _value = "—";
}
