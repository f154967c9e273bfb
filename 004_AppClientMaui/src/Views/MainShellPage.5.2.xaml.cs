/*
 * Builds the visual tree for one item of a list: a padded root grid holds a styled border, and the
 * border holds a two-column grid with a thin marker bar on the left and two stacked text elements
 * on the right. BuildContent first creates every element and markup extension and ties the
 * elements to one new name scope. It then sets properties, bindings and children from the root
 * inward and returns the root. Plain bindings read from each item's binding context. The border
 * colour, marker visibility and both text colours instead bind to ShellPage and pass an
 * item-derived converter parameter. The root's context menu routes its single entry to
 * OwnerPage.OnDeleteReportClicked.
 */
namespace App.Client.Maui.Views;

public partial class MainShellPage : global::Microsoft.Maui.Controls.ContentPage {
    private sealed partial class PageTemplateScope {
        /// <summary>
        /// Each call builds a new, separate tree, so every item gets its own elements, bindings and
        /// name scope. Static resources are resolved during the call. A missing key makes
        /// StaticResourceExtension throw, and a resource that is not an IValueConverter fails its
        /// cast, so either one aborts the build instead of producing a partial item.
        /// </summary>
        internal object BuildContent() {
            // Every object is created before any property is set, so the ancestor arrays given to
            // the resource lookups below can list elements that are not yet attached to their
            // parents.
            var w = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var x = new global::App.Client.Maui.Localization.LocExtension();
            var y = new global::Microsoft.Maui.Controls.MenuFlyoutItem();
            var z = new global::Microsoft.Maui.Controls.MenuFlyout();
            var aa = new global::Microsoft.Maui.Controls.Xaml.StaticResourceExtension();
            var ab = new global::Microsoft.Maui.Controls.Xaml.ReferenceExtension();
            var ac = new global::Microsoft.Maui.Controls.Xaml.StaticResourceExtension();
            var ad = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var ae = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            // Only this object's Key is used, later, so that the marker bar's colour follows the
            // resource instead of being fixed at build time.
            var af = new global::Microsoft.Maui.Controls.Internals.DynamicResource(Resources2.StringTable.FP());
            var ag = new global::Microsoft.Maui.Controls.Xaml.ReferenceExtension();
            var ah = new global::Microsoft.Maui.Controls.Xaml.StaticResourceExtension();
            var ai = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var aj = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var ak = new global::Microsoft.Maui.Controls.BoxView();
            var al = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var am = new global::Microsoft.Maui.Controls.Xaml.ReferenceExtension();
            var an = new global::Microsoft.Maui.Controls.Xaml.StaticResourceExtension();
            var ao = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var ap = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var aq = new global::Microsoft.Maui.Controls.Label();
            var ar = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var @as = new global::Microsoft.Maui.Controls.Xaml.ReferenceExtension();
            var at = new global::Microsoft.Maui.Controls.Xaml.StaticResourceExtension();
            var au = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var av = new global::Microsoft.Maui.Controls.Xaml.BindingExtension();
            var aw = new global::App.Client.Maui.Controls.UnitLabel();
            var ax = new global::Microsoft.Maui.Controls.VerticalStackLayout();
            var ay = new global::Microsoft.Maui.Controls.Grid();
            var az = new global::Microsoft.Maui.Controls.Border();
            var ba = new global::Microsoft.Maui.Controls.Grid();
            // The root gets its own name scope so that names inside one item do not clash with
            // other items or with the page. The transient scope fields set next point the nested
            // elements at this same scope.
            var bb = new global::Microsoft.Maui.Controls.Internals.NameScope();
            global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(ba, bb);
            z.transientNamescope = bb;
            y.transientNamescope = bb;
            az.transientNamescope = bb;
            ay.transientNamescope = bb;
            ak.transientNamescope = bb;
            ax.transientNamescope = bb;
            aq.transientNamescope = bb;
            aw.transientNamescope = bb;
            // Thickness(6, 2) puts 6 on the left and right and 2 on the top and bottom, so the
            // item is inset 12 horizontally and 4 vertically in total.
            ba.SetValue(global::Microsoft.Maui.Controls.Layout.PaddingProperty, new global::Microsoft.Maui.Thickness(6.0, 2.0));
            // The row stays at least 58 tall even when the two text lines measure shorter.
            ba.SetValue(global::Microsoft.Maui.Controls.VisualElement.MinimumHeightRequestProperty, 58.0);
            // The visibility binding below has no Source, so it reads from the binding context
            // that each item receives. The Binding copies every extension field, and fields never
            // set keep their defaults.
            w.Path = Resources2.StringTable.cs();
            var bc = new global::Microsoft.Maui.Controls.Binding(w.Path, w.Mode, w.Converter, w.ConverterParameter, w.StringFormat, w.Source) {UpdateSourceEventName = w.UpdateSourceEventName, FallbackValue = w.FallbackValue, TargetNullValue = w.TargetNullValue};
            ba.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, bc);
            x.Key = Resources2.StringTable.SU();
            var bd = new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider(OwnerPage);
            // The first object in this array, the menu item y, is reported as the target. The rest
            // form its ancestor chain, innermost first, which lookups walk outward, and the item's
            // scope is searched before the page's.
            var be = new global::Microsoft.Maui.Controls.Xaml.Internals.SimpleValueTargetProvider(new object[] {y, z, ba, ItemTemplate, ItemsList, HeaderGrid, ContentGrid2, ContentGrid, ShellPage}, global::Microsoft.Maui.Controls.MenuItem.TextProperty, new global::Microsoft.Maui.Controls.Internals.INameScope[] {bb, NameScope}, OwnerPage);
            bd.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IReferenceProvider), be);
            bd.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IProvideValueTarget), be);
            // Prefixes are paired with namespaces from the string table so that the type resolver
            // can map prefixed type names against this assembly. Two different prefixes here map
            // to the same namespace.
            var bf = new global::Microsoft.Maui.Controls.Xaml.Internals.XmlNamespaceResolver();
            bf.Add(Resources2.StringTable.JZ(), Resources2.StringTable.Jz());
            bf.Add(Resources2.StringTable.jA(), Resources2.StringTable.ja());
            bf.Add(Resources2.StringTable.jB(), Resources2.StringTable.jb());
            bf.Add(Resources2.StringTable.fk(), Resources2.StringTable.Jz());
            bf.Add(Resources2.StringTable.jC(), Resources2.StringTable.jc());
            bf.Add(Resources2.StringTable.jD(), Resources2.StringTable.jd());
            bf.Add(Resources2.StringTable.jE(), Resources2.StringTable.je());
            bf.Add(Resources2.StringTable.jF(), Resources2.StringTable.jf());
            bf.Add(Resources2.StringTable.jG(), Resources2.StringTable.jg());
            bf.Add(Resources2.StringTable.jH(), Resources2.StringTable.jh());
            bf.Add(Resources2.StringTable.jI(), Resources2.StringTable.ji());
            bd.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IXamlTypeResolver), new global::Microsoft.Maui.Controls.Xaml.Internals.XamlTypeResolver(bf, global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::App.Client.Maui.Views.MainShellPage)).Assembly));
            bd.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IXmlLineInfoProvider), new global::Microsoft.Maui.Controls.Xaml.Internals.XmlLineInfoProvider(new global::Microsoft.Maui.Controls.Xaml.XmlLineInfo(200, 57)));
            // Cast to the generic interface, ProvideValue yields a BindingBase. It is bound rather
            // than assigned, so the menu text can update after the item is built.
            var bg = ((global::Microsoft.Maui.Controls.Xaml.IMarkupExtension<global::Microsoft.Maui.Controls.BindingBase>)x).ProvideValue(bd);
            y.SetBinding(global::Microsoft.Maui.Controls.MenuItem.TextProperty, bg);
            // Every item's menu item is wired to the same page method, and MenuItem raises Clicked
            // with itself as sender, so the handler can tell which item's menu was used.
            y.Clicked += OwnerPage.OnDeleteReportClicked;
            z.Add(y);
            // The flyout sits on the root, so the whole cell, padding included, opens it.
            ba.SetValue(global::Microsoft.Maui.Controls.FlyoutBase.ContextFlyoutProperty, z);
            aa.Key = Resources2.StringTable.fc();
            var bh = new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider(OwnerPage);
            // The style lookup starts at the border and walks the listed ancestors outward. The
            // value is assigned once, so a later change to that resource does not restyle an item
            // that already exists.
            var bi = new global::Microsoft.Maui.Controls.Xaml.Internals.SimpleValueTargetProvider(new object[] {az, ba, ItemTemplate, ItemsList, HeaderGrid, ContentGrid2, ContentGrid, ShellPage}, global::Microsoft.Maui.Controls.VisualElement.StyleProperty, new global::Microsoft.Maui.Controls.Internals.INameScope[] {bb, NameScope}, OwnerPage);
            bh.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IReferenceProvider), bi);
            bh.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IProvideValueTarget), bi);
            bh.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IXmlLineInfoProvider), new global::Microsoft.Maui.Controls.Xaml.Internals.XmlLineInfoProvider(new global::Microsoft.Maui.Controls.Xaml.XmlLineInfo(203, 41)));
            var bj = ((global::Microsoft.Maui.Controls.Xaml.IMarkupExtension)aa).ProvideValue(bh);
            az.SetValue(global::Microsoft.Maui.Controls.VisualElement.StyleProperty, bj);
            ab.Name = Resources2.StringTable.Jj();
            // With ShellPage as Source, the path is read from the page and not from the item. The
            // item-specific part reaches the converter only through ConverterParameter.
            var bk = ShellPage;
            ae.Source = bk;
            ae.Path = Resources2.StringTable.BDZ();
            ac.Key = Resources2.StringTable.gb();
            var bl = new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider(OwnerPage);
            // The reported target is a BindingExtension property found by reflection, because this
            // resource is fed to the extension ae and not to a visual element.
            var bm = new global::Microsoft.Maui.Controls.Xaml.Internals.SimpleValueTargetProvider(new object[] {ae, az, ba, ItemTemplate, ItemsList, HeaderGrid, ContentGrid2, ContentGrid, ShellPage}, typeof(global::Microsoft.Maui.Controls.Xaml.BindingExtension).GetProperty(Resources2.StringTable.IY()), new global::Microsoft.Maui.Controls.Internals.INameScope[] {bb, NameScope}, OwnerPage);
            bl.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IReferenceProvider), bm);
            bl.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IProvideValueTarget), bm);
            bl.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IXmlLineInfoProvider), new global::Microsoft.Maui.Controls.Xaml.Internals.XmlLineInfoProvider(new global::Microsoft.Maui.Controls.Xaml.XmlLineInfo(204, 41)));
            var bn = ((global::Microsoft.Maui.Controls.Xaml.IMarkupExtension)ac).ProvideValue(bl);
            // The converter must be set before the Binding is built below, because the Binding
            // takes the converter value at construction and later changes to ae would not reach
            // it.
            ae.Converter = (global::Microsoft.Maui.Controls.IValueConverter)bn;
            ad.Path = Resources2.StringTable.By();
            // CreateReportIdBinding builds the parameter from ad, whose path comes from the string
            // table. The converter receives this parameter along with each page value.
            var bo = global::App.Client.Maui.Views.MainShellPage.CreateReportIdBinding(ad);
            ae.ConverterParameter = bo;
            var bp = new global::Microsoft.Maui.Controls.Binding(ae.Path, ae.Mode, ae.Converter, ae.ConverterParameter, ae.StringFormat, ae.Source) {UpdateSourceEventName = ae.UpdateSourceEventName, FallbackValue = ae.FallbackValue, TargetNullValue = ae.TargetNullValue};
            az.SetBinding(global::Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, bp);
            // Column 0 is exactly 3 wide to hold the marker bar, and column 1 takes the rest. For
            // example, if ay is 300 wide, its 10 padding on each side leaves 280, so column 1 gets
            // 277 with the default zero spacing.
            ay.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnDefinitionsProperty, new global::Microsoft.Maui.Controls.ColumnDefinitionCollection(new global::Microsoft.Maui.Controls.ColumnDefinition(new global::Microsoft.Maui.GridLength(3.0, global::Microsoft.Maui.GridUnitType.Absolute)), new global::Microsoft.Maui.Controls.ColumnDefinition(global::Microsoft.Maui.GridLength.Star)));
            // Thickness(10, 9) insets the content 10 on the left and right and 9 on the top and
            // bottom.
            ay.SetValue(global::Microsoft.Maui.Controls.Layout.PaddingProperty, new global::Microsoft.Maui.Thickness(10.0, 9.0));
            ak.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
            // The width request matches the absolute column width.
            ak.SetValue(global::Microsoft.Maui.Controls.VisualElement.WidthRequestProperty, 3.0);
            ((global::Microsoft.Maui.Controls.Internals.IDynamicResourceHandler)ak).SetDynamicResource(global::Microsoft.Maui.Controls.BoxView.ColorProperty, af.Key);
            ag.Name = Resources2.StringTable.Jj();
            var bq = ShellPage;
            aj.Source = bq;
            // This uses the same page path as the border binding but a different converter key and
            // parameter, so each visual reacts in its own way to the one page value.
            aj.Path = Resources2.StringTable.BDZ();
            ah.Key = Resources2.StringTable.gB();
            var br = new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider(OwnerPage);
            var bs = new global::Microsoft.Maui.Controls.Xaml.Internals.SimpleValueTargetProvider(new object[] {aj, ak, ay, az, ba, ItemTemplate, ItemsList, HeaderGrid, ContentGrid2, ContentGrid, ShellPage}, typeof(global::Microsoft.Maui.Controls.Xaml.BindingExtension).GetProperty(Resources2.StringTable.IY()), new global::Microsoft.Maui.Controls.Internals.INameScope[] {bb, NameScope}, OwnerPage);
            br.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IReferenceProvider), bs);
            br.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IProvideValueTarget), bs);
            br.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IXmlLineInfoProvider), new global::Microsoft.Maui.Controls.Xaml.Internals.XmlLineInfoProvider(new global::Microsoft.Maui.Controls.Xaml.XmlLineInfo(207, 50)));
            var bt = ((global::Microsoft.Maui.Controls.Xaml.IMarkupExtension)ah).ProvideValue(br);
            aj.Converter = (global::Microsoft.Maui.Controls.IValueConverter)bt;
            ai.Path = Resources2.StringTable.By();
            // The bar is shown or hidden per item according to what the converter returns for this
            // page value and the parameter built from ai.
            var bu = global::App.Client.Maui.Views.MainShellPage.CreateReportSelectedBinding(ai);
            aj.ConverterParameter = bu;
            var bv = new global::Microsoft.Maui.Controls.Binding(aj.Path, aj.Mode, aj.Converter, aj.ConverterParameter, aj.StringFormat, aj.Source) {UpdateSourceEventName = aj.UpdateSourceEventName, FallbackValue = aj.FallbackValue, TargetNullValue = aj.TargetNullValue};
            ak.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, bv);
            // The bar is added only after its bindings are set, so it joins the grid fully
            // configured.
            ay.Children.Add(ak);
            // The stack goes in the star column, and spacing 5 separates its two text elements.
            ax.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
            ax.SetValue(global::Microsoft.Maui.Controls.StackBase.SpacingProperty, 5.0);
            // The first line's text comes from the item's binding context, and its size of 11 sits
            // just below the second line's 12.
            al.Path = Resources2.StringTable.cr();
            var bw = new global::Microsoft.Maui.Controls.Binding(al.Path, al.Mode, al.Converter, al.ConverterParameter, al.StringFormat, al.Source) {UpdateSourceEventName = al.UpdateSourceEventName, FallbackValue = al.FallbackValue, TargetNullValue = al.TargetNullValue};
            aq.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, bw);
            aq.SetValue(global::Microsoft.Maui.Controls.Label.FontSizeProperty, 11.0);
            am.Name = Resources2.StringTable.Jj();
            var bx = ShellPage;
            ap.Source = bx;
            ap.Path = Resources2.StringTable.BDZ();
            an.Key = Resources2.StringTable.gC();
            var by = new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider(OwnerPage);
            var bz = new global::Microsoft.Maui.Controls.Xaml.Internals.SimpleValueTargetProvider(new object[] {ap, aq, ax, ay, az, ba, ItemTemplate, ItemsList, HeaderGrid, ContentGrid2, ContentGrid, ShellPage}, typeof(global::Microsoft.Maui.Controls.Xaml.BindingExtension).GetProperty(Resources2.StringTable.IY()), new global::Microsoft.Maui.Controls.Internals.INameScope[] {bb, NameScope}, OwnerPage);
            by.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IReferenceProvider), bz);
            by.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IProvideValueTarget), bz);
            by.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IXmlLineInfoProvider), new global::Microsoft.Maui.Controls.Xaml.Internals.XmlLineInfoProvider(new global::Microsoft.Maui.Controls.Xaml.XmlLineInfo(210, 52)));
            // A separate provider is built for each lookup, because the target and its ancestor
            // chain differ for each element.
            var ca = ((global::Microsoft.Maui.Controls.Xaml.IMarkupExtension)an).ProvideValue(by);
            ap.Converter = (global::Microsoft.Maui.Controls.IValueConverter)ca;
            ao.Path = Resources2.StringTable.By();
            // This is the same pattern again: the page value is converted with a parameter from
            // CreateReportFavoriteBinding, here to colour the first line's text.
            var cb = global::App.Client.Maui.Views.MainShellPage.CreateReportFavoriteBinding(ao);
            ap.ConverterParameter = cb;
            var cc = new global::Microsoft.Maui.Controls.Binding(ap.Path, ap.Mode, ap.Converter, ap.ConverterParameter, ap.StringFormat, ap.Source) {UpdateSourceEventName = ap.UpdateSourceEventName, FallbackValue = ap.FallbackValue, TargetNullValue = ap.TargetNullValue};
            aq.SetBinding(global::Microsoft.Maui.Controls.Label.TextColorProperty, cc);
            ax.Children.Add(aq);
            ar.Path = Resources2.StringTable.cS();
            var cd = new global::Microsoft.Maui.Controls.Binding(ar.Path, ar.Mode, ar.Converter, ar.ConverterParameter, ar.StringFormat, ar.Source) {UpdateSourceEventName = ar.UpdateSourceEventName, FallbackValue = ar.FallbackValue, TargetNullValue = ar.TargetNullValue};
            // UnitLabel gets its text through its own BaseTextProperty rather than
            // Label.TextProperty. Size, weight and colour are set through Label's properties.
            aw.SetBinding(global::App.Client.Maui.Controls.UnitLabel.BaseTextProperty, cd);
            aw.SetValue(global::Microsoft.Maui.Controls.Label.FontSizeProperty, 12.0);
            aw.SetValue(global::Microsoft.Maui.Controls.Label.FontAttributesProperty, global::Microsoft.Maui.Controls.FontAttributes.Bold);
            @as.Name = Resources2.StringTable.Jj();
            var ce = ShellPage;
            av.Source = ce;
            av.Path = Resources2.StringTable.BDZ();
            at.Key = Resources2.StringTable.gc();
            var cf = new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider(OwnerPage);
            var cg = new global::Microsoft.Maui.Controls.Xaml.Internals.SimpleValueTargetProvider(new object[] {av, aw, ax, ay, az, ba, ItemTemplate, ItemsList, HeaderGrid, ContentGrid2, ContentGrid, ShellPage}, typeof(global::Microsoft.Maui.Controls.Xaml.BindingExtension).GetProperty(Resources2.StringTable.IY()), new global::Microsoft.Maui.Controls.Internals.INameScope[] {bb, NameScope}, OwnerPage);
            cf.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IReferenceProvider), cg);
            cf.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IProvideValueTarget), cg);
            cf.Add(typeof(global::Microsoft.Maui.Controls.Xaml.IXmlLineInfoProvider), new global::Microsoft.Maui.Controls.Xaml.Internals.XmlLineInfoProvider(new global::Microsoft.Maui.Controls.Xaml.XmlLineInfo(212, 52)));
            var ch = ((global::Microsoft.Maui.Controls.Xaml.IMarkupExtension)at).ProvideValue(cf);
            av.Converter = (global::Microsoft.Maui.Controls.IValueConverter)ch;
            au.Path = Resources2.StringTable.By();
            // The parameter from CreateReportIsNewBinding drives the second line's text colour
            // through its own converter key.
            var ci = global::App.Client.Maui.Views.MainShellPage.CreateReportIsNewBinding(au);
            av.ConverterParameter = ci;
            var cj = new global::Microsoft.Maui.Controls.Binding(av.Path, av.Mode, av.Converter, av.ConverterParameter, av.StringFormat, av.Source) {UpdateSourceEventName = av.UpdateSourceEventName, FallbackValue = av.FallbackValue, TargetNullValue = av.TargetNullValue};
            aw.SetBinding(global::Microsoft.Maui.Controls.Label.TextColorProperty, cj);
            // Children are attached from the inside out. The stack goes into ay, ay becomes the
            // border's only content, and the border goes into the root, so the bar and the text
            // share the border through ay.
            ax.Children.Add(aw);
            ay.Children.Add(ax);
            az.SetValue(global::Microsoft.Maui.Controls.Border.ContentProperty, ay);
            ba.Children.Add(az);
            // Only the root is returned. The flyout, bindings and name scope stay reachable
            // through it.
            return ba;
        }
    }
}
