/*
 * Drives a standalone unit converter. The constructor fills Categories from
 * UnitConverter.AllCategories in the same order, so SelectedCategoryIndex indexes both lists.
 * Changing the category rebuilds Units and resets both unit picks. Any change to the category,
 * either unit index or the typed value reruns Convert, which writes ResultText. Convert reads
 * units by position from Units, and every invalid state falls back to the Convert_ placeholder
 * text.
 */
using App.Client.Maui.Services;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;

namespace App.Client.Maui.ViewModels
{
    /// <summary>Free-standing unit conversion tool, with a
    /// category picker, a typed-value box and a live-updating
    /// result.</summary>
    public partial class UnitConverterViewModel : ObservableObject
    {
        public string Title => AppResources.ConvUnitConverter;
        public string Subtitle => AppResources.ConvSubtitle;

        public ObservableCollection<string> Categories { get; } = new();
        public ObservableCollection<string> Units { get; } = new();

        [ObservableProperty]
        private int _selectedCategoryIndex;

        [ObservableProperty]
        private int _fromUnitIndex;

        [ObservableProperty]
        private int _toUnitIndex;

        [ObservableProperty]
        private string _inputValue = AppResources.ConvDefaultValue;

        [ObservableProperty]
        private string _resultText = AppResources.Convert_;

        public UnitConverterViewModel()
        {
            foreach (UnitConverter.Category c in UnitConverter.AllCategories)
            {
                Categories.Add(UnitConverter.CategoryName(c));
            }

            // The explicit Convert covers the case where the index assignments in RefreshUnits
            // leave values unchanged, so no change handler fires to compute the first result.
            RefreshUnits();
            Convert();
        }

        /// <summary>Rebuilds the unit list for the selected
        /// category.</summary>
        private void RefreshUnits()
        {
            Units.Clear();
            // An out-of-range category leaves Units empty, and Convert then takes its placeholder
            // branch.
            if (SelectedCategoryIndex < 0
                || SelectedCategoryIndex >= UnitConverter.AllCategories.Count)
            {
                return;
            }

            foreach (string u in UnitConverter.Units(
                UnitConverter.AllCategories[SelectedCategoryIndex]))
            {
                Units.Add(u);
            }

            FromUnitIndex = 0;
            // The default converts the first unit to the second; a single-unit category uses 0 for
            // both. These setters run Convert only when the value actually changes.
            ToUnitIndex = Units.Count > 1 ? 1 : 0;
        }

        [RelayCommand]
        private void Convert()
        {
            // Units is cleared partway through a refresh, so indices are checked against the
            // current Units count rather than assumed valid.
            if (SelectedCategoryIndex < 0
                || SelectedCategoryIndex >= UnitConverter.AllCategories.Count
                || FromUnitIndex < 0 || ToUnitIndex < 0
                || FromUnitIndex >= Units.Count
                || ToUnitIndex >= Units.Count)
            {
                ResultText = AppResources.Convert_;
                return;
            }

            // Empty or unparsable text shows the placeholder instead of throwing; parsing follows
            // the current culture.
            if (!double.TryParse(InputValue, out double value))
            {
                ResultText = AppResources.Convert_;
                return;
            }

            UnitConverter.Category category =
                UnitConverter.AllCategories[SelectedCategoryIndex];
            string from = Units[FromUnitIndex];
            string to = Units[ToUnitIndex];
            double converted = UnitConverter.Convert(category, value, from, to);
            ResultText = NumberDisplay.Format(converted, 10) + " " + to;
        }

        partial void OnSelectedCategoryIndexChanged(int value)
        {
            // Order matters: Units must be rebuilt and the indices reset before Convert reads
            // units by position.
            RefreshUnits();
            Convert();
        }

        partial void OnFromUnitIndexChanged(int value) => Convert();

        partial void OnToUnitIndexChanged(int value) => Convert();

        partial void OnInputValueChanged(string value) => Convert();
    }
}
