/*
 * Builds a dashboard page in code and binds it to the DashboardViewModel passed to the
 * constructor. InitializeComponent assembles a scrolling stack with a header, a status card, four
 * stat cards in a wrapping flex panel, a details box, action buttons, notes and a footer button.
 * Static helpers make the labels, unit labels, buttons and cards, taking styles from application
 * resources and colors from dynamic resources. Showing the page as an overlay starts the view
 * model's load command.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Resources;

namespace App.Client.Maui.Views {
    public class DashboardPage : global::Microsoft.Maui.Controls.ContentPage, global::App.Client.Maui.Services.IOverlayContentPage {
        /// <summary>
        /// Right and bottom margin only, so wrapped buttons and cards get 8-unit gaps between
        /// columns and rows without extra space on the outer edges.
        /// </summary>
        private static readonly Thickness ActionMargin = new Thickness(0d, 0d, 8d, 8d);

        public DashboardPage(DashboardViewModel vm) {
            // The view tree is built before BindingContext is set; the path bindings made there
            // resolve once the view model is assigned.
            this.InitializeComponent();
            BindingContext = vm;
        }

        public Task OnOverlayShownAsync(IDictionary<string, object>? query = null) {
            if (BindingContext is DashboardViewModel vm) {
                // The load task is discarded, so the returned completed task does not wait for
                // loading. The query argument is not used.
                _ = vm.LoadCommand.ExecuteAsync(null);
            }
            return Task.CompletedTask;
        }

        private void InitializeComponent() {
            Title = StringTable.aud();
            SetDynamicResource(BackgroundColorProperty, StringTable.Ft());

            var root = new VerticalStackLayout { Padding = new Thickness(16d), Spacing = 12d, MaximumWidthRequest = 720d };

            var header = new VerticalStackLayout { Spacing = 4d };
            header.Children.Add(CreateLabel(StringTable.aud(), 18d, StringTable.FJ(), bold: true));
            header.Children.Add(CreateLabel(StringTable.Bcp(), 11d, StringTable.Fk()));
            header.Children.Add(CreateBoundLabel(StringTable.ag(), 11d, StringTable.FP()));
            root.Children.Add(header);

            var statusStack = new VerticalStackLayout { Spacing = 10d };
            statusStack.Children.Add(CreateBoundLabel(StringTable.aJ(), 12d, StringTable.Fq(), bold: true));
            var statusDetail = CreateBoundLabel(StringTable.aj(), 11d, StringTable.Fp());
            statusDetail.LineBreakMode = LineBreakMode.WordWrap;
            statusStack.Children.Add(statusDetail);
            var statusActions = CreateWrapPanel();
            var primaryAction = CreateActionButton(StringTable.BcQ(), StringTable.fP(), StringTable.Bcq(), StringTable.BcR(), StringTable.BcQ());
            primaryAction.SetBinding(VisualElement.IsVisibleProperty, StringTable.ai());
            statusActions.Children.Add(primaryAction);
            statusActions.Children.Add(CreateActionButton(StringTable.TH(), StringTable.fr(), StringTable.Bcr(), StringTable.BcS(), StringTable.TH()));
            statusStack.Children.Add(statusActions);
            var statusCard = new Border { Style = FindStyle(StringTable.fg()), Padding = new Thickness(12d), Content = statusStack };
            statusCard.SetBinding(VisualElement.IsVisibleProperty, StringTable.aH());
            root.Children.Add(statusCard);

            var stats = CreateWrapPanel();
            stats.AlignItems = FlexAlignItems.Start;
            stats.Children.Add(CreateStatCard(
                CreateLabel(StringTable.Bcs(), 10d, StringTable.Fk()),
                CreateBoundLabel(StringTable.ad(), 22d, StringTable.Fq(), bold: true),
                CreateLabel(StringTable.BcT(), 10d, StringTable.Fp())));
            stats.Children.Add(CreateStatCard(
                CreateLabel(StringTable.Bct(), 10d, StringTable.Fk()),
                CreateBoundLabel(StringTable.aE(), 22d, StringTable.FP(), bold: true),
                CreateLabel(StringTable.BcU(), 10d, StringTable.Fp())));
            stats.Children.Add(CreateStatCard(
                CreateLabel(StringTable.Bcu(), 10d, StringTable.Fk()),
                CreateQuantityLabel(StringTable.ae(), StringTable.tW(), StringTable.FX()),
                CreateUnitCaption(StringTable.BcV())));
            stats.Children.Add(CreateStatCard(
                CreateLabel(StringTable.Bcv(), 10d, StringTable.Fk()),
                CreateQuantityLabel(StringTable.aF(), StringTable.bA(), StringTable.FU()),
                CreateUnitCaption(StringTable.BcW())));
            root.Children.Add(stats);

            var detailsStack = new VerticalStackLayout { Spacing = 4d };
            detailsStack.Children.Add(CreateBoundLabel(StringTable.af(), 11d, StringTable.Fq()));
            detailsStack.Children.Add(CreateBoundLabel(StringTable.aG(), 11d, StringTable.Fq()));
            root.Children.Add(new Border { Style = FindStyle(StringTable.fo()), Content = detailsStack });

            root.Children.Add(new Label { Text = StringTable.Bcw(), Style = FindStyle(StringTable.fN()) });

            var actions = CreateWrapPanel();
            actions.Children.Add(CreateActionButton(StringTable.BcX(), StringTable.fP(), StringTable.Bcx(), StringTable.BcY(), StringTable.awb()));
            actions.Children.Add(CreateActionButton(StringTable.Bcy(), StringTable.fP(), StringTable.BcZ(), StringTable.Bcz(), StringTable.awC()));
            actions.Children.Add(CreateActionButton(StringTable.awc(), StringTable.fP(), StringTable.BDA(), StringTable.BDa(), StringTable.BDB()));
            var localizedAction = new Button { Style = FindStyle(StringTable.fP()), Margin = ActionMargin, AutomationId = StringTable.BDC() };
            localizedAction.SetBinding(Button.TextProperty, CreateLocalizedBinding(StringTable.KZ()));
            localizedAction.SetBinding(Button.CommandProperty, StringTable.BDb());
            localizedAction.SetBinding(SemanticProperties.DescriptionProperty, CreateLocalizedBinding(StringTable.KZ()));
            actions.Children.Add(localizedAction);
            actions.Children.Add(CreateActionButton(StringTable.BDc(), StringTable.fP(), StringTable.jN(), StringTable.BDD(), StringTable.BDc()));
            root.Children.Add(actions);

            var notesStack = new VerticalStackLayout { Spacing = 6d };
            notesStack.Children.Add(CreateLabel(StringTable.BDd(), 12d, StringTable.FJ(), bold: true));
            notesStack.Children.Add(CreateLabel(StringTable.BDE(), 11d, StringTable.Fp()));
            root.Children.Add(new Border { Style = FindStyle(StringTable.fg()), Padding = new Thickness(12d), Content = notesStack });

            var footerButton = new Button { Text = StringTable.Jc(), Style = FindStyle(StringTable.fr()), HorizontalOptions = LayoutOptions.Start, AutomationId = StringTable.BDe() };
            footerButton.SetBinding(Button.CommandProperty, StringTable.JD());
            SemanticProperties.SetDescription(footerButton, StringTable.BDF());
            root.Children.Add(footerButton);

            Content = new ScrollView { Content = root };
        }

        /// <summary>
        /// Returns null when there is no current application, the key is missing, or the value is
        /// not a Style, leaving the control's default look.
        /// </summary>
        private static Style? FindStyle(string key) {
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value)) {
                return value as Style;
            }
            return null;
        }

        private static BindingBase CreateLocalizedBinding(string key) {
            // Gets a binding from the localization markup extension, so the text follows the key
            // rather than being a fixed string.
            return ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(null!);
        }

        private static FlexLayout CreateWrapPanel() {
            return new FlexLayout { Wrap = FlexWrap.Wrap, JustifyContent = FlexJustify.Start };
        }

        private static Label CreateLabel(string text, double fontSize, string textColorKey, bool bold = false) {
            var label = new Label { Text = text, FontSize = fontSize };
            if (bold) {
                label.FontAttributes = FontAttributes.Bold;
            }
            // A dynamic resource lets the color follow later changes to that resource key, which a
            // one-time lookup would not.
            label.SetDynamicResource(Label.TextColorProperty, textColorKey);
            return label;
        }

        private static Label CreateBoundLabel(string path, double fontSize, string textColorKey, bool bold = false) {
            var label = new Label { FontSize = fontSize };
            label.SetBinding(Label.TextProperty, path);
            if (bold) {
                label.FontAttributes = FontAttributes.Bold;
            }
            label.SetDynamicResource(Label.TextColorProperty, textColorKey);
            return label;
        }

        private static UnitLabel CreateQuantityLabel(string baseTextPath, string quantity, string textColorKey) {
            var label = new UnitLabel { FontSize = 22d, FontAttributes = FontAttributes.Bold };
            label.SetBinding(UnitLabel.BaseTextProperty, baseTextPath);
            // The quantity is fixed per card, while the base text comes from the view model.
            label.SetValue(UnitLabel.QuantityProperty, quantity);
            label.SetDynamicResource(Label.TextColorProperty, textColorKey);
            return label;
        }

        private static UnitLabel CreateUnitCaption(string baseText) {
            var label = new UnitLabel { FontSize = 10d };
            label.SetValue(UnitLabel.BaseTextProperty, baseText);
            label.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
            return label;
        }

        private static Button CreateActionButton(string text, string styleKey, string commandPath, string automationId, string description) {
            var button = new Button { Text = text, Style = FindStyle(styleKey), Margin = ActionMargin, AutomationId = automationId };
            button.SetBinding(Button.CommandProperty, commandPath);
            SemanticProperties.SetDescription(button, description);
            return button;
        }

        private static Border CreateStatCard(View title, View value, View caption) {
            var stack = new VerticalStackLayout { Spacing = 4d };
            stack.Children.Add(title);
            stack.Children.Add(value);
            stack.Children.Add(caption);
            // The fixed 160 width makes cards wrap to new rows in the flex panel instead of
            // stretching.
            return new Border {
                Style = FindStyle(StringTable.fg()),
                WidthRequest = 160d,
                Margin = ActionMargin,
                Padding = new Thickness(12d),
                Content = stack
            };
        }
    }
}
