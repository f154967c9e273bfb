/*
 * Builds a calculator page from a tool spec found by the id passed as the "toolId" navigation
 * query parameter. Initialize fills Fields and Results from the spec, subscribes to each field's
 * change event and runs Calculate once. After that, any field edit or the generated
 * CalculateCommand recalculates. Calculate does nothing until _toolSpec has been found, and it
 * writes outputs into Results by position.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Engineering;
using VeldaNex.Data.Repositories;
using VeldaNex.Data.Services;

namespace App.Client.Maui.ViewModels
{
    [QueryProperty(nameof(ToolId), "toolId")]
    public partial class CalculatorViewModel : ObservableObject
    {
        private ToolSpec? _toolSpec;

        public ObservableCollection<CalculatorFieldVm> Fields { get; } = new();
        public ObservableCollection<CalculatorResultVm> Results { get; } = new();

        public void Initialize(string id)
        {
            // A blank id falls back to the pump-hydraulics tool.
            if (string.IsNullOrWhiteSpace(id)) id = "pump-hydraulics";
            _toolSpec = ToolCatalog.Find(id);

            if (_toolSpec is null)
            {
                Title = "Unknown Tool";
                Subtitle = $"Could not find tool: {id}";
                Fields.Clear();
                Results.Clear();
                return;
            }

            Title = _toolSpec.Title;
            Subtitle = _toolSpec.Subtitle;

            Fields.Clear();
            foreach (var field in _toolSpec.Fields)
            {
                var vm = new CalculatorFieldVm
                {
                    Key = field.Key,
                    Label = field.Label,
                    Value = field.DefaultValue.ToString()
                };
                // Subscribing after the initializer has set the default Value means building each
                // field does not trigger a recalculation.
                vm.ValueChanged += OnFieldValueChanged;
                Fields.Add(vm);
            }

            Results.Clear();
            foreach (var result in _toolSpec.Results)
            {
                Results.Add(new CalculatorResultVm { Label = result.Label, Value = "-" });
            }

            Calculate();
        }

        [RelayCommand]
        private void Calculate()
        {
            if (_toolSpec is null) return;

            // Text that does not parse counts as 0. Field keys must be unique, or ToDictionary
            // throws.
            var valDict = Fields.ToDictionary(f => f.Key, f => double.TryParse(f.Value, out var d) ? d : 0.0);
            var outputs = _toolSpec.Calculate(valDict);

            // Both bounds apply, so extra outputs or extra result rows are skipped.
            for (int i = 0; i < Results.Count && i < outputs.Count; i++)
            {
                Results[i].Value = outputs[i] ?? "-";
            }
        }

        private void OnFieldValueChanged(object? sender, EventArgs e)
        {
            Calculate();
        }

        partial void OnToolIdChanged(string value)
        {
            // Blank query values are ignored here, so the default tool applies only when
            // Initialize is called directly.
            if (!string.IsNullOrWhiteSpace(value)) Initialize(value);
        }

        [ObservableProperty]
        private string _title = string.Empty;

        [ObservableProperty]
        private string _subtitle = string.Empty;

        [ObservableProperty]
        private string _toolId = string.Empty;
    }
}
