/*
 * Holds one labelled, display-only calculator output whose observable Value shows "-" until a
 * result is written.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels
{
    public partial class CalculatorResultVm : ObservableObject
    {
        public string Label { get; init; } = string.Empty;

        [ObservableProperty]
        private string _value = "-";
    }
}
