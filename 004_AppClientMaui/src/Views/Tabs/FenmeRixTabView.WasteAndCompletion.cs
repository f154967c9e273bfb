/*
 * Builds the waste and completion parts of the tab in code rather than markup. The waste row
 * template gives each item a ten-column grid of two-way bound text entries. The totals label and
 * the completion section bind to FenmeRixTabViewModel, so they must sit where the tab's binding
 * context reaches them. The completion section gets its converters, section name and row template
 * from the caller, which keeps section selection, visibility and read-only rules outside this
 * file.
 */
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView
{
 /// <summary>
 /// Each item gets its own grid whose bindings resolve against that item's FenmeRixWasteRowVm. The
 /// ten entries sit at columns 0 to 9 in display order.
 /// </summary>
 private static DataTemplate CreateWasteRowTemplate()
 {
  // MAUI runs this factory once for each item it shows, so no controls are shared between rows.
  return new DataTemplate(() =>
  {
   var row = new Grid { ColumnSpacing = 4 };
   // Star columns split the width evenly: a 1000-unit row loses 9 gaps of 4, leaving 964, so each
   // column gets 96.4.
   for (int i = 0; i < 10; i++)
    row.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

   var handling = new Entry();
   // TwoWay sends typed text back into the row's view model as well as showing its current value.
   handling.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.Handling, BindingMode.TwoWay);
   row.Add(handling, 0);

   var facility = new Entry();
   facility.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.Facility, BindingMode.TwoWay);
   row.Add(facility, 1);

   var volume = new Entry();
   volume.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.Volume, BindingMode.TwoWay);
   row.Add(volume, 2);

   var density = new Entry();
   density.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.Density, BindingMode.TwoWay);
   row.Add(density, 3);

   var weight = new Entry();
   weight.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.Weight, BindingMode.TwoWay);
   row.Add(weight, 4);

   var loads = new Entry();
   loads.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.Loads, BindingMode.TwoWay);
   row.Add(loads, 5);

   var carrier = new Entry();
   carrier.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.Carrier, BindingMode.TwoWay);
   row.Add(carrier, 6);

   var transportCost = new Entry();
   transportCost.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.TransportCost, BindingMode.TwoWay);
   row.Add(transportCost, 7);

   var disposalCost = new Entry();
   disposalCost.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.DisposalCost, BindingMode.TwoWay);
   row.Add(disposalCost, 8);

   var ticket = new Entry();
   ticket.SetBinding(Entry.TextProperty, static (FenmeRixWasteRowVm r) => r.Ticket, BindingMode.TwoWay);
   row.Add(ticket, 9);

   return row;
  });
 }

 private static Label CreateWasteTotalsLabel()
 {
  var totals = new Label();
  // Bound against FenmeRixTabViewModel, so the label must inherit the tab's context, not a row's.
  totals.SetBinding(Label.TextProperty, static (FenmeRixTabViewModel vm) => vm.WasteTotals);
  return totals;
 }

 private static View CreateCompletionSection(
  IValueConverter sectionConverter,
  object sectionName,
  IValueConverter totalsVisibilityConverter,
  IValueConverter readOnlyConverter,
  DataTemplate displacementRowTemplate)
 {
  var section = new VerticalStackLayout { Spacing = 8 };
  // What sectionConverter returns for SelectedSection, with sectionName as its parameter, decides
  // visibility, so one converter can serve several sections.
  section.SetBinding(VisualElement.IsVisibleProperty, static (FenmeRixTabViewModel vm) => vm.SelectedSection, converter: sectionConverter, converterParameter: sectionName);

  var totals = new Label();
  // CompletionTotals drives both visibility, through the converter, and the label's text.
  totals.SetBinding(VisualElement.IsVisibleProperty, static (FenmeRixTabViewModel vm) => vm.CompletionTotals, converter: totalsVisibilityConverter);
  totals.SetBinding(Label.TextProperty, static (FenmeRixTabViewModel vm) => vm.CompletionTotals);
  section.Add(totals);

  var addRow = new Button();
  // The cast matches the ICommand type that Button.Command expects.
  addRow.SetBinding(Button.CommandProperty, static (FenmeRixTabViewModel vm) => (System.Windows.Input.ICommand)vm.AddDisplacementRowCommand);
  // IsReadOnly passes through readOnlyConverter before it sets whether the button is enabled.
  addRow.SetBinding(VisualElement.IsEnabledProperty, static (FenmeRixTabViewModel vm) => vm.IsReadOnly, converter: readOnlyConverter);
  section.Add(addRow);

  // Each displacement row uses the supplied template and resolves its bindings against its own
  // item.
  var rows = new CollectionView { ItemTemplate = displacementRowTemplate };
  rows.SetBinding(ItemsView.ItemsSourceProperty, static (FenmeRixTabViewModel vm) => vm.DisplacementRows);
  section.Add(rows);

  return section;
 }
}
