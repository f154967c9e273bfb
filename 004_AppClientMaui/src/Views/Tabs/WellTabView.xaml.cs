/*
 * Builds the input controls of the well tab. Each control is created fresh and given a compiled
 * binding to one property of WellTabViewModel, which it reads from the control's binding context.
 * Plain text fields use Entry or Editor, the report date a DatePicker and the report time a Picker
 * fed from an option list. Lengths and weights use a UnitEntry with a Length or Force quantity.
 * Each factory call returns a new, unparented control that the caller must place in the layout
 * before it shows.
 */
using Microsoft.Maui.Controls;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Controls;

namespace App.Client.Maui.Views.Tabs
{
    public partial class WellTabView : ContentView
    {
        private Entry CreateWellSheetInsightEntry()
        {
            var entry = new Entry();
            // The static lambda captures nothing and names the path in code, so renaming the
            // view-model property breaks the build rather than silently breaking the binding.
            // Entry.Text binds two-way by default, so typed text flows back.
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.WellSheetInsight);
            return entry;
        }

        private Editor CreateWellSheetInsightEditor()
        {
            var editor = new Editor();
            // This binds the same WellSheetInsight property as the Entry above, so the one value
            // can be edited on a single line or in the multi-line Editor.
            editor.SetBinding(Editor.TextProperty, static (WellTabViewModel source) => source.WellSheetInsight);
            return editor;
        }

        private Entry CreateReportNoEntry()
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.ReportNo);
            return entry;
        }

        private Entry CreateUserReportNoEntry()
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.UserReportNo);
            return entry;
        }

        private DatePicker CreateReportDatePicker()
        {
            var picker = new DatePicker();
            // DatePicker.Date binds two-way by default, so a picked date is written to ReportDate.
            picker.SetBinding(DatePicker.DateProperty, static (WellTabViewModel source) => source.ReportDate);
            return picker;
        }

        private Picker CreateReportTimePicker()
        {
            var picker = new Picker();
            // ItemsSource binds one-way by default, so the options only come from
            // ReportTimeOptions. The selection below is set TwoWay, so a pick is written back to
            // ReportTime.
            picker.SetBinding(Picker.ItemsSourceProperty, static (WellTabViewModel source) => source.ReportTimeOptions);
            picker.SetBinding(Picker.SelectedItemProperty, static (WellTabViewModel source) => source.ReportTime, BindingMode.TwoWay);
            return picker;
        }

        private Entry CreateActivityEntry()
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.Activity);
            return entry;
        }

        private Entry CreateEngineerEntry()
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.Engineer);
            return entry;
        }

        private Entry CreateCellEntry()
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.Cell);
            return entry;
        }

        private Entry CreateOfficeEntry()
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.Office);
            return entry;
        }

        private Entry CreateEmailEntry()
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.Email);
            return entry;
        }

        private Entry CreateMdEntry()
        {
            // Shown and typed in the display unit, like the open-hole MD cell, so it agrees with its caption.
            var entry = new UnitEntry { Quantity = "Length" };
            // The view-model value goes to BaseTextProperty rather than Text, which leaves the
            // text shown in the box to UnitEntry and its Length quantity. UnitEntry must derive
            // from Entry for this method's return type to hold.
            entry.SetBinding(UnitEntry.BaseTextProperty, static (WellTabViewModel source) => source.Md);
            return entry;
        }

        private Entry CreateTvdEntry()
        {
            // Shown and typed in the display unit, like the open-hole MD cell, so it agrees with its caption.
            var entry = new UnitEntry { Quantity = "Length" };
            entry.SetBinding(UnitEntry.BaseTextProperty, static (WellTabViewModel source) => source.Tvd);
            return entry;
        }

        private Entry CreateIncEntry()
        {
            var entry = new Entry();
            // Inc, like Azi and Rpm below, uses a plain Entry, so its text is bound as typed with
            // no unit handling.
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.Inc);
            return entry;
        }

        private Entry CreateAziEntry()
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.Azi);
            return entry;
        }

        private Entry CreateWobEntry()
        {
            // The weights too are shown and typed in the display unit (Force), as their captions say.
            var entry = new UnitEntry { Quantity = "Force" };
            // Same pattern as Md, but with the Force quantity, so Wob is held through
            // BaseTextProperty and shown in the force display unit.
            entry.SetBinding(UnitEntry.BaseTextProperty, static (WellTabViewModel source) => source.Wob);
            return entry;
        }

        private Entry CreateRotWeightEntry()
        {
            var entry = new UnitEntry { Quantity = "Force" };
            entry.SetBinding(UnitEntry.BaseTextProperty, static (WellTabViewModel source) => source.RotWeight);
            return entry;
        }

        private Entry CreateSoWeightEntry()
        {
            var entry = new UnitEntry { Quantity = "Force" };
            entry.SetBinding(UnitEntry.BaseTextProperty, static (WellTabViewModel source) => source.SoWeight);
            return entry;
        }

        private Entry CreatePuWeightEntry()
        {
            var entry = new UnitEntry { Quantity = "Force" };
            // PuWeight, like RotWeight and SoWeight above, binds BaseTextProperty, so all four
            // weights share the Force handling of Wob.
            entry.SetBinding(UnitEntry.BaseTextProperty, static (WellTabViewModel source) => source.PuWeight);
            return entry;
        }

        private Entry CreateRpmEntry()
        {
            var entry = new Entry();
            // This is a plain Entry bound straight to Text, so Rpm gets no unit conversion, unlike
            // the length and weight fields.
            entry.SetBinding(Entry.TextProperty, static (WellTabViewModel source) => source.Rpm);
            return entry;
        }
    }
}
