/*
 * Connects the main shell page to its view model and to browser-hosted input bridges. The
 * constructor either sends the user to a welcome route when the workspace is closed, or builds the
 * page, subscribes to the static Ctrl+S and close-interest proxies and creates one typed keyboard
 * captor per composer text box. Loading, navigation and appearance all run EnsureShellReady, which
 * registers the bridge listeners again and prepares the collections and area state for the active
 * tab. A change to the view model's ActiveTabKey goes through OnVmPropertyChanged, which maps the
 * key to a focus-surface name, nudges the matching captor and passes the key to the serial bridge.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Core.Models.Domain;
using App.Shared.Api.V1;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;
using QRCoder;

namespace App.Client.Maui.Views
{
    /// <summary>
    /// Главная оболочка WebGL-версии: навигация рангов + вкладки (Дашборд / Отчёты / Центр Отчётов), Ctrl+S и предупреждение при выходе.
    /// </summary>
    public partial class MainShellPage : ContentPage
    {
        /// <summary>
        /// Case-insensitive match against the workshop page's static tab key, used by every tab
        /// dispatch below so the equipment branch is chosen the same way everywhere.
        /// </summary>
        static bool IsEquipmentTabKeyWorkshop(string? key) =>
            string.Equals(key, EquipmentWorkshopPage.TabKeyStatic, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Assigned only when the constructor runs to the end; it stays null when the constructor
        /// redirects to the welcome route, and OnAppearing checks for that.
        /// </summary>
        readonly MainShellViewModel _vm;

        static MainShellViewModel? s_shellResumeInstance;

        /// <summary>
        /// One captor per composer text box, each built in the constructor with this page; the
        /// active tab key decides which one is nudged.
        /// </summary>
        readonly WebGlTypedKeyboardCaptor _styleKeyboard;
        readonly WebGlTypedKeyboardCaptor _downholeKeyboard;
        readonly WebGlTypedKeyboardCaptor _surveyKeyboard;
        readonly WebGlTypedKeyboardCaptor _sessionKeyboard;
        readonly WebGlTypedKeyboardCaptor _equipmentKeyboard;

        /// <summary>
        /// Does nothing outside the browser. For a known tab it clears that captor's preferred
        /// focus hints and then nudges its composer after layout; a null or unmatched key falls
        /// through every branch and touches no captor.
        /// </summary>
        void ApplyWebGlKeyboardFocusAfterTabChange(string? key)
        {
            if (!OperatingSystem.IsBrowser())
            {
                return;
            }

            if (string.Equals(key, TabKeyStyle, StringComparison.OrdinalIgnoreCase))
            {
                _styleKeyboard.ClearPreferredFocusHints();
                _styleKeyboard.SoftNudgeComposerAfterLayout();
                return;
            }

            if (string.Equals(key, TabKeyDownhole, StringComparison.OrdinalIgnoreCase))
            {
                _downholeKeyboard.ClearPreferredFocusHints();
                _downholeKeyboard.SoftNudgeComposerAfterLayout();
                return;
            }

            if (string.Equals(key, TabKeySurvey, StringComparison.OrdinalIgnoreCase))
            {
                _surveyKeyboard.ClearPreferredFocusHints();
                _surveyKeyboard.SoftNudgeComposerAfterLayout();
                return;
            }

            // The sessions and board tabs share one composer, so both keys use the session captor.
            if (string.Equals(key, TabKeySessions, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(key, TabKeyBoard, StringComparison.OrdinalIgnoreCase))
            {
                _sessionKeyboard.ClearPreferredFocusHints();
                _sessionKeyboard.SoftNudgeComposerAfterLayout();
                return;
            }

            if (IsEquipmentTabKeyWorkshop(key))
            {
                _equipmentKeyboard.ClearPreferredFocusHints();
                _equipmentKeyboard.SoftNudgeComposerAfterLayout();
            }
        }

        public MainShellPage()
        {
            var vm = App.Services.GetRequiredService<MainShellViewModel>();
            // With the workspace closed the page is never built. Navigation is queued on the main
            // thread and the shell dispatcher, and the constructor returns before
            // InitializeComponent, leaving _vm and all captors unassigned.
            if (vm.IsWorkspaceClosed)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                    _ = Shell.Current.Dispatcher.DispatchAsync(async () =>
                    {
                        // Any exception during navigation is swallowed, and if the route string
                        // does not form a relative URI the navigation is skipped.
                        try
                        {
                            if (!Uri.TryCreate("WellsChecklist.Client.Maui/WelcomeWindow", UriKind.Relative, out var uri))
                            {
                                return;
                            }

                            await Shell.Current.GoToAsync(uri.ToString());
                        }
                        catch
                        {
                        }
                    }));
                return;
            }

            InitializeComponent();
            BindingContext = vm;
            _vm = vm;

            // EnsureShellReady is queued on the current dispatcher when one exists and is also
            // hooked to Loaded and NavigatedTo, so listeners are registered again at each of these
            // points.
            Microsoft.Maui.Dispatching.Dispatcher.GetForCurrentThread()?.Dispatch(() => EnsureShellReady());

            Loaded += (_, _) => EnsureShellReady();
            NavigatedTo += (_, _) => EnsureShellReady();

            // The Ctrl+S event is static and raised for the whole app, so the handler moves to the
            // main thread and acts only while this page is the shell's current page.
            void OnCtrlS(object? _, EventArgs __) =>
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (Shell.Current?.CurrentPage != this)
                    {
                        return;
                    }

                    vm.SignalCtrlSPersist();
                });

            WebGlCtrlSProxy.CtrlSPressed += OnCtrlS;

            // Close interest from the host is handed to the view model on the main thread, with no
            // current-page check.
            void OnCloseInterest(object? _, WebGlCloseInterestArgs __) =>
                MainThread.BeginInvokeOnMainThread(() => vm.RequestCloseInterestFromHost());

            WebGlCloseInterceptProxy.CloseInterestRequested += OnCloseInterest;

            // Captors are built after InitializeComponent because they take the named text boxes
            // created from XAML.
            _styleKeyboard = new WebGlTypedKeyboardCaptor(this, StyleComposerTextBox);
            _downholeKeyboard = new WebGlTypedKeyboardCaptor(this, DownholeComposerTextBox);
            _surveyKeyboard = new WebGlTypedKeyboardCaptor(this, SurveyComposerTextBox);
            _sessionKeyboard = new WebGlTypedKeyboardCaptor(this, SessionComposerTextBox);
            _equipmentKeyboard = new WebGlTypedKeyboardCaptor(this, EquipmentComposerTextBox);
            // Reads Instance only for its side effects and discards the value, before
            // EnsureShellReady later calls TryReveal on it.
            _ = HostPrerenderCaptor.Instance;
            _vm.PropertyChanged += OnVmPropertyChanged;

            // The proxies hold static events, so without these removals an unloaded page would
            // stay reachable and keep answering Ctrl+S and close requests.
            Unloaded += (_, _) => WebGlCtrlSProxy.CtrlSPressed -= OnCtrlS;

            Unloaded += (_, _) => WebGlCloseInterceptProxy.CloseInterestRequested -= OnCloseInterest;

            Unloaded += (_, _) => _vm.PropertyChanged -= OnVmPropertyChanged;

            // Reattach after a later load; removing first keeps a single subscription each.
            Loaded += (_, _) =>
            {
                WebGlCtrlSProxy.CtrlSPressed -= OnCtrlS;
                WebGlCtrlSProxy.CtrlSPressed += OnCtrlS;
                WebGlCloseInterceptProxy.CloseInterestRequested -= OnCloseInterest;
                WebGlCloseInterceptProxy.CloseInterestRequested += OnCloseInterest;
                _vm.PropertyChanged -= OnVmPropertyChanged;
                _vm.PropertyChanged += OnVmPropertyChanged;
            };

            // The two menu buttons act on Released and go through handlers that check CanExecute
            // and defer execution.
            BtnNewReport.Released += OnMenuNewReport;
            BtnExportZip.Released += OnMenuExportZip;
        }

        /// <summary>Шаблон строки отчёта в списке выбора отчётов.</summary>
        static DataTemplate CreateReportListItemTemplate() =>
            new DataTemplate(() =>
            {
                // Each report row has a two-way entry for the depth line and a button that shows
                // the date and time.
                var depthLine = new Entry();
                depthLine.SetBinding(Entry.TextProperty, new Binding(nameof(ReportListItemVm.ReportDepthLine), BindingMode.TwoWay));

                var openReport = new Button();
                openReport.SetBinding(Button.TextProperty, nameof(ReportListItemVm.DateTimeLine));
                // The command is the page view model's; the button passes its report item as the parameter.
                openReport.SetBinding(Button.CommandProperty, new Binding($"BindingContext.{nameof(MainShellViewModel.SelectReportCommand)}",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(MainShellPage))));
                // "." passes the row's own ReportListItemVm to SelectReportCommand as its
                // parameter.
                openReport.SetBinding(Button.CommandParameterProperty, ".");

                return new HorizontalStackLayout { Children = { depthLine, openReport } };
            });

        /// <summary>Шапка скважины, вкладки отчёта, переключатель вывода и пустое рабочее пространство.</summary>
        View BuildWorkspaceHeaderLayout()
        {
            // The well title fills the star column and the reports button takes only the width it
            // needs; the whole header is visible only while a well is selected.
            var header = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                },
            };
            header.SetBinding(VisualElement.IsVisibleProperty, nameof(MainShellViewModel.HasWellSelected));

            var wellTitle = new Entry();
            wellTitle.SetBinding(Entry.TextProperty, nameof(MainShellViewModel.WellTitle));

            var reportsButton = new Button();
            reportsButton.SetBinding(Button.TextProperty, nameof(MainShellViewModel.BtnReportsLabel));
            reportsButton.SetBinding(Button.CommandProperty, nameof(MainShellViewModel.OpenReportPickerCommand));

            header.Add(wellTitle, 0, 0);
            header.Add(reportsButton, 1, 0);

            var tabStrip = new HorizontalStackLayout();
            tabStrip.SetBinding(VisualElement.IsVisibleProperty, nameof(MainShellViewModel.ShowReportTabs));
            tabStrip.SetBinding(BindableLayout.ItemsSourceProperty, nameof(MainShellViewModel.Tabs));
            // Inside the template the binding context is a TabItemVm, so the command binding names
            // _vm as its source; the tab key then serves as command parameter, ClassId and
            // AutomationId.
            BindableLayout.SetItemTemplate(tabStrip, new DataTemplate(() =>
            {
                var tab = new Button();
                tab.SetBinding(Element.ClassIdProperty, nameof(TabItemVm.Key));
                tab.SetBinding(Button.CommandProperty, new Binding(nameof(MainShellViewModel.SelectTabCommand), source: _vm));
                tab.SetBinding(Button.CommandParameterProperty, nameof(TabItemVm.Key));
                tab.SetBinding(Button.TextProperty, nameof(TabItemVm.Label));
                tab.SetBinding(Element.AutomationIdProperty, nameof(TabItemVm.Key));
                return tab;
            }));

            var outputToggle = new Switch();
            outputToggle.SetBinding(Switch.IsToggledProperty, nameof(MainShellViewModel.IsShowingOutput));

            var outputHost = new ContentView();
            outputHost.SetBinding(BindingContextProperty, ".");

            var emptyWorkspace = new VerticalStackLayout();
            emptyWorkspace.SetBinding(VisualElement.IsVisibleProperty, nameof(MainShellViewModel.ShowEmptyWorkspace));

            var emptyTitle = new Label();
            emptyTitle.SetBinding(Label.TextProperty, nameof(MainShellViewModel.EmptyTitleText));

            var emptyHint = new Label();
            emptyHint.SetBinding(Label.TextProperty, nameof(MainShellViewModel.EmptyHintText));

            var emptyNewReport = new Button();
            emptyNewReport.SetBinding(Button.TextProperty, nameof(MainShellViewModel.EmptyNewWellReportLabel));
            emptyNewReport.SetBinding(Button.CommandProperty, nameof(MainShellViewModel.NewReportCommand));

            var emptyCreateWell = new Button();
            emptyCreateWell.SetBinding(Button.TextProperty, nameof(MainShellViewModel.EmptyCreateWellLabel));
            emptyCreateWell.SetBinding(Button.CommandProperty, nameof(MainShellViewModel.CreateNewWellCommand));

            var emptyImportWell = new Button();
            emptyImportWell.SetBinding(Button.TextProperty, nameof(MainShellViewModel.EmptyImportWellLabel));
            emptyImportWell.SetBinding(Button.CommandProperty, nameof(MainShellViewModel.ImportWellCommand));

            emptyWorkspace.Add(emptyTitle);
            emptyWorkspace.Add(emptyHint);
            emptyWorkspace.Add(emptyNewReport);
            emptyWorkspace.Add(emptyCreateWell);
            emptyWorkspace.Add(emptyImportWell);

            // The order of the children sets the vertical order: header, tab strip, output toggle,
            // output host and empty-state panel.
            return new VerticalStackLayout
            {
                Children = { header, tabStrip, outputToggle, outputHost, emptyWorkspace },
            };
        }

        /// <summary>
        /// async void event handler. It checks CanExecute first, then dispatches and yields so the
        /// command runs in a later dispatcher pass, after the Released event has returned; the
        /// command gets a null parameter.
        /// </summary>
        async void OnMenuNewReport(object? sender, EventArgs e)
        {
            if (_vm.NewReportCommand.CanExecute(null))
            {
                await Dispatcher.DispatchAsync(async () =>
                {
                    await Task.Yield();
                    _vm.NewReportCommand.Execute(null);
                });
            }
        }

        /// <summary>
        /// Same pattern as OnMenuNewReport, for the well ZIP export command.
        /// </summary>
        async void OnMenuExportZip(object? sender, EventArgs e)
        {
            if (_vm.ExportWellZipCommand.CanExecute(null))
            {
                await Dispatcher.DispatchAsync(async () =>
                {
                    await Task.Yield();
                    _vm.ExportWellZipCommand.Execute(null);
                });
            }
        }

        /// <summary>
        /// Reacts only to ActiveTabKey and ignores every other property name. For example,
        /// switching to the board tab sets the focus surface "session-composer", while a key that
        /// matches no tab sets it to null.
        /// </summary>
        void OnVmPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, nameof(MainShellViewModel.ActiveTabKey), StringComparison.Ordinal))
            {
                var key = _vm.ActiveTabKey;
                WebGlPointerHintProxy.SetFocusSurface(key switch
                {
                    var k when string.Equals(k, TabKeyStyle, StringComparison.OrdinalIgnoreCase) => "style-composer",
                    var k when string.Equals(k, TabKeyDownhole, StringComparison.OrdinalIgnoreCase) => "downhole-composer",
                    var k when string.Equals(k, TabKeySurvey, StringComparison.OrdinalIgnoreCase) => "survey-composer",
                    var k when string.Equals(k, TabKeySessions, StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(k, TabKeyBoard, StringComparison.OrdinalIgnoreCase) => "session-composer",
                    var k when IsEquipmentTabKeyWorkshop(k) => "equipment-composer",
                    _ => null,
                });
                // ActiveTabKey is read again here rather than taken from the local key.
                ApplyWebGlKeyboardFocusAfterTabChange(_vm.ActiveTabKey);
                WebGlSerialConnectProxy.SetShellTabKey(_vm.ActiveTabKey);
            }
        }

        /// <summary>
        /// Called repeatedly. It resets the alt-tab state, registers the Ctrl+S and close listeners
        /// and tries to reveal the prerendered host. For the active tab it then makes sure the
        /// collections exist and starts loading their state without awaiting it. With an unknown
        /// key only the bridge steps and the focus call run.
        /// </summary>
        void EnsureShellReady()
        {
            WebGlAltDebugBridge.ResetHostTabAltTab();
            WebGlCtrlSProxy.RegisterListener();
            WebGlCloseInterceptProxy.RegisterListener();
            HostPrerenderCaptor.Instance.TryReveal();

            var tabKey = _vm.ActiveTabKey;
            if (string.Equals(tabKey, TabKeyStyle, StringComparison.OrdinalIgnoreCase))
            {
                _vm.EnsureStyleOpsCollections();
                _ = _vm.LoadStyleAreaStateAsync();
            }
            else if (string.Equals(tabKey, TabKeyDownhole, StringComparison.OrdinalIgnoreCase))
            {
                _vm.EnsureDownholeCollections();
                _ = _vm.LoadDownholeAreaStateAsync();
            }
            else if (string.Equals(tabKey, TabKeySurvey, StringComparison.OrdinalIgnoreCase))
            {
                _vm.EnsureSurveyCollections();
                _ = _vm.LoadSurveyAreaStateAsync();
            }
            else if (string.Equals(tabKey, TabKeySessions, StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(tabKey, TabKeyBoard, StringComparison.OrdinalIgnoreCase))
            {
                _vm.EnsureTimelineCollections();
                _ = _vm.LoadSessionAreaStateAsync();
            }
            else if (IsEquipmentTabKeyWorkshop(tabKey))
            {
                _vm.EnsureEquipmentCollections();
                // The catalog and area-state loads for equipment are both started and neither is
                // awaited, so they may overlap.
                _ = _vm.EquipmentLoadToolkitCatalogAsync();
                _ = _vm.EquipmentLoadAreaStateAsync();
            }

            ApplyWebGlKeyboardFocusAfterTabChange(tabKey);
        }

        /// <summary>
        /// async void override. A null _vm means the constructor redirected away, so nothing else
        /// runs.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (_vm is null)
            {
                return;
            }

            // EnsureShellReady runs both queued and at once, and then the workspace and tabs are
            // loaded and awaited before the area state is loaded.
            Microsoft.Maui.Dispatching.Dispatcher.GetForCurrentThread()?.Dispatch(() => EnsureShellReady());
            EnsureShellReady();
            await _vm.LoadTabsAndWorkspaceAsync();
            // The key is read after the workspace load has finished, so the awaited area load
            // follows the tab that is current at that point.
            var tabKey = _vm.ActiveTabKey;
            if (string.Equals(tabKey, TabKeyStyle, StringComparison.OrdinalIgnoreCase))
            {
                _vm.EnsureStyleOpsCollections();
                await _vm.LoadStyleAreaStateAsync();
            }
            else if (string.Equals(tabKey, TabKeyDownhole, StringComparison.OrdinalIgnoreCase))
            {
                _vm.EnsureDownholeCollections();
                await _vm.LoadDownholeAreaStateAsync();
            }
            else if (string.Equals(tabKey, TabKeySurvey, StringComparison.OrdinalIgnoreCase))
            {
                _vm.EnsureSurveyCollections();
                await _vm.LoadSurveyAreaStateAsync();
            }
            else if (string.Equals(tabKey, TabKeySessions, StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(tabKey, TabKeyBoard, StringComparison.OrdinalIgnoreCase))
            {
                _vm.EnsureTimelineCollections();
                await _vm.LoadSessionAreaStateAsync();
            }
            else if (IsEquipmentTabKeyWorkshop(tabKey))
            {
                _vm.EnsureEquipmentCollections();
                // The toolkit catalog is awaited before the equipment area state is loaded.
                await _vm.EquipmentLoadToolkitCatalogAsync();
                await _vm.EquipmentLoadAreaStateAsync();
            }
            ApplyWebGlKeyboardFocusAfterTabChange(tabKey);
            // Last, the serial bridge is told the current tab and the view model is synced from
            // the bridge.
            WebGlSerialConnectProxy.SetShellTabKey(tabKey);
            WebGlSerialConnectProxy.TrySyncVmFromSerialBridge(_vm);
        }
    }
}
