/*
 * Holds one editable calculator input, identified by key and label, and raises ValueChanged
 * whenever its observable Value changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels
{
    public partial class CalculatorFieldVm : ObservableObject
    {
        public event EventHandler? ValueChanged;

        public string Key { get; init; } = string.Empty;
        public string Label { get; init; } = string.Empty;

        [ObservableProperty]
        private string _value = string.Empty;

        /// <summary>
        /// The toolkit-generated Value setter calls this only when the new text differs from the
        /// old.
        /// </summary>
        partial void OnValueChanged(string value)
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
