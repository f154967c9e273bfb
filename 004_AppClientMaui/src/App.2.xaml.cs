/*
 * Application subclass that wires the app's background services into the platform lifecycle and
 * builds the single main window. Every service is looked up from the platform service provider at
 * the point of use, and any lookup may return null, in which case that step is skipped. When the
 * window is created, stored settings are applied to display formatting, measurement units,
 * language and theme before any screen shows. The window's events then report UI activity to the
 * autosave host, and on destruction they flush pending work, optionally back up, and close the
 * session.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using App.Bootstrap;
using App.Core.Data;
using App.Core.Settings;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace App.Client.Maui;

[global::Microsoft.Maui.Controls.Xaml.XamlCompilation(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Skip)]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen, Version=10.0.0.0, Culture=neutral, PublicKeyToken=null", "10.0.0.0")]
[global::Microsoft.Maui.Controls.Xaml.XamlFilePath("App.xaml")]
[global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Data.INotifyPropertyChanged")]
[global::WinRT.WinRTExposedType(typeof(global::App.Bootstrap.NotifyPropertyChangedExposure))]
public class App : Microsoft.Maui.Controls.Application
{
	public App()
	{
		// Loads the merged resource dictionaries and converters first, then forces the light theme
		// whatever the system theme is.
		this.InitializeComponent();
		UserAppTheme = AppTheme.Light;
	}

	protected override void OnStart()
	{
		base.OnStart();
		// Services is null until the platform application exists; each step below then does
		// nothing instead of throwing.
		var services = Microsoft.Maui.IPlatformApplication.Current?.Services;
		if (services?.GetService<IReportDraftService>() is { } sessionDrafts)
			sessionDrafts.MarkSessionStarted();
		if (services?.GetService<SubscriptionExpiryMonitor>() is { } subscriptionMonitor)
			subscriptionMonitor.Start();
		if (services?.GetService<AppUpdateHost>() is { } updateHost)
			updateHost.Start();
		services?.GetService<PeriodicBackupHost>()?.Start();
	}

	protected override void OnResume()
	{
		// On resume only the subscription monitor and the update host are notified; drafts and
		// periodic backup are left as they are.
		base.OnResume();
		var services = Microsoft.Maui.IPlatformApplication.Current?.Services;
		services?.GetService<SubscriptionExpiryMonitor>()?.OnResume();
		services?.GetService<AppUpdateHost>()?.OnResume();
	}

	protected override Window CreateWindow(IActivationState? activationState)
	{
		var services = Microsoft.Maui.IPlatformApplication.Current?.Services;
		var localization = services?.GetService<ILocalizationService>();
		var settingsStore = services?.GetService<IAppSettingsStore>();

		// Both services are needed for this block; if either is missing the window still opens,
		// with the untranslated fallback title.
		if (localization is not null && settingsStore is not null)
		{
			var dataFile = Path.Combine(global::VeldaNex.Data.DatabasePaths.DefaultDirectory, global::Resources.StringTable.GQ());

			// Apply display and measurement-unit settings before any screen formats a stored value.
			var settingsSnapshot = settingsStore.Load();
			VeldaNex.Core.ReportDisplaySettings.Configure(new VeldaNex.Core.ReportDisplaySettings(
				settingsSnapshot.CurrencySymbol,
				settingsSnapshot.CurrencyFormat,
				settingsSnapshot.DecimalPlaces,
				settingsSnapshot.ShowToolTips,
				settingsSnapshot.ShowCalculationWarnings));
			// Builds new category objects from the snapshot, so the preset step writes to these
			// copies; a Custom system keeps the stored selections unchanged.
			var displayCategories = settingsSnapshot.UnitCategories.Select(c => new VeldaNex.Core.WellFiles.VeldaNexUnitCategory
			{
				Key = c.Key,
				Name = c.Name,
				UnitOptions = c.UnitOptions,
				SelectedIndex = c.SelectedIndex,
			}).ToList();
			if (settingsSnapshot.MeasurementSystem != VeldaNex.Core.WellFiles.MeasurementSystem.Custom)
				VeldaNex.Core.WellFiles.VeldaNexUnitCatalog.ApplyPreset(displayCategories, settingsSnapshot.MeasurementSystem);
			VeldaNex.Core.Engineering.DisplayUnits.Configure(displayCategories);

			// Without the data file, the stored language is ignored and a fixed default from the
			// string table is used instead.
			var language = File.Exists(dataFile)
				? settingsSnapshot.Language
				: global::Resources.StringTable.Gq();
			localization.ApplyFromSettings(language);
			MudAppTheme.Apply(settingsSnapshot.UiTheme);
		}

		var fallbackTitle = localization?.Get(global::Resources.StringTable.GR()) ?? global::Resources.StringTable.Gr();

		// Size the window to ~85% of the primary display's logical size (clamped to a
		// minimum) and center it.
		double screenWidth = 1280, screenHeight = 800;
		try
		{
			var info = Microsoft.Maui.Devices.DeviceDisplay.Current.MainDisplayInfo;
			// A zero density is treated as 1 so the division is defined; non-positive sizes, or
			// any exception, keep the 1280x800 defaults.
			var density = info.Density > 0 ? info.Density : 1.0;
			if (info.Width > 0 && info.Height > 0)
			{
				screenWidth = info.Width / density;
				screenHeight = info.Height / density;
			}
		}
		catch
		{
		}

		// At 1920x1080 this gives 1632x918 at 144,81; a 700-wide screen gives 595, which is
		// clamped to 800, and x becomes max(0,-50)=0.
		var width = Math.Clamp(screenWidth * 0.85, 800, Math.Max(800, screenWidth));
		var height = Math.Clamp(screenHeight * 0.85, 500, Math.Max(500, screenHeight));
		var x = Math.Max(0, (screenWidth - width) / 2);
		var y = Math.Max(0, (screenHeight - height) / 2);


		var window = new Window(new AppShell())
		{
			Title = fallbackTitle,
			Width = width,
			Height = height,
			X = x,
			Y = y,
			MinimumWidth = 760,
			MinimumHeight = 520,
		};
		// Resolved once and captured by the Activated and Deactivated handlers below.
		var autosaveHost = services?.GetService<ReportAutosaveHost>();

		window.Created += (_, _) =>
		{
			global::App.Bootstrap.S.A(window);
			global::App.Bootstrap.r.A(window, services?.GetService<ReportLeaveGuard>());
			// Runs the same two calls a second time, 400 ms after creation, on the window's
			// dispatcher.
			window.Dispatcher.DispatchDelayed(TimeSpan.FromMilliseconds(400), () =>
			{
				global::App.Bootstrap.S.A(window);
				global::App.Bootstrap.r.A(window, services?.GetService<ReportLeaveGuard>());
			});
		};
		window.Activated += (_, _) => autosaveHost?.SetUiActive(true);
		window.Deactivated += (_, _) => autosaveHost?.SetUiActive(false);
		// Being static, the handler captures nothing and resolves the services again. Its order is
		// flush autosave, back up if enabled (missing settings count as enabled), dispose periodic
		// backup, then end the session. Any exception silently skips the steps that remain.
		window.Destroying += static (_, _) =>
		{
			try
			{
				var svc = Microsoft.Maui.IPlatformApplication.Current?.Services;
				if (svc is null)
					return;

				BlockOnAsync(svc.GetService<ReportAutosaveHost>()?.FlushAsync());

				var settings = svc.GetService<IAppSettingsStore>()?.Load();
				if (settings?.AutoBackupOnExit ?? true)
					BlockOnAsync(svc.GetService<IDataBackupService>()?.CreateBackupAsync());

				svc.GetService<PeriodicBackupHost>()?.Dispose();

				if (svc.GetService<IReportDraftService>() is { } drafts)
					drafts.MarkSessionEnded();
			}
			catch
			{
			}
		};
		return window;
	}

	/// <summary>
	/// Waits on an async step from the synchronous Destroying handler. A null task means the
	/// service was absent. A timeout or a failure is swallowed, and the task itself is left
	/// running.
	/// </summary>
	private static void BlockOnAsync(Task? task)
	{
		if (task is null)
			return;
		try
		{
			task.WaitAsync(TimeSpan.FromSeconds(15)).GetAwaiter().GetResult();
		}
		catch (TimeoutException)
		{
		}
		catch
		{
		}
	}

	/// <summary>
	/// Assigns Resources, merges three dictionaries loaded from URIs, and then registers each
	/// converter under a string-table key.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
	private void InitializeComponent()
	{
		Microsoft.Maui.Controls.ResourceDictionary __aBcD = new Microsoft.Maui.Controls.ResourceDictionary();
		Microsoft.Maui.Controls.ResourceDictionary __c = new Microsoft.Maui.Controls.ResourceDictionary();
		Microsoft.Maui.Controls.ResourceDictionary __dD = new Microsoft.Maui.Controls.ResourceDictionary();
		global::App.Client.Maui.Converters.InvertedBoolConverter __a = new global::App.Client.Maui.Converters.InvertedBoolConverter();
		global::App.Client.Maui.Converters.TooltipTextConverter __b = new global::App.Client.Maui.Converters.TooltipTextConverter();
		global::App.Client.Maui.Converters.BoolToSyncDotColorConverter __c0 = new global::App.Client.Maui.Converters.BoolToSyncDotColorConverter();
		global::App.Client.Maui.Converters.StringNotEmptyConverter __d = new global::App.Client.Maui.Converters.StringNotEmptyConverter();
		global::App.Client.Maui.Converters.ErrorColorConverter __e = new global::App.Client.Maui.Converters.ErrorColorConverter();
		global::App.Client.Maui.Converters.BoolToErrorTextColorConverter __f = new global::App.Client.Maui.Converters.BoolToErrorTextColorConverter();
		global::App.Client.Maui.Converters.TabEqualsConverter __g = new global::App.Client.Maui.Converters.TabEqualsConverter();
		global::App.Client.Maui.Converters.TabSelectedBackgroundConverter __h = new global::App.Client.Maui.Converters.TabSelectedBackgroundConverter();
		global::App.Client.Maui.Converters.TabSelectedForegroundConverter __i = new global::App.Client.Maui.Converters.TabSelectedForegroundConverter();
		global::App.Client.Maui.Converters.TabSelectedFontAttributesConverter __j = new global::App.Client.Maui.Converters.TabSelectedFontAttributesConverter();
		global::App.Client.Maui.Converters.TabStripAppearanceConverter __k = new global::App.Client.Maui.Converters.TabStripAppearanceConverter();
		global::App.Client.Maui.Converters.OptionsNavAppearanceConverter __l = new global::App.Client.Maui.Converters.OptionsNavAppearanceConverter();
		global::App.Client.Maui.Converters.BoolToThemeButtonBackgroundConverter __m = new global::App.Client.Maui.Converters.BoolToThemeButtonBackgroundConverter();
		global::App.Client.Maui.Converters.BoolToThemeButtonTextConverter __n = new global::App.Client.Maui.Converters.BoolToThemeButtonTextConverter();
		global::App.Client.Maui.Converters.TabNotEqualsConverter __o = new global::App.Client.Maui.Converters.TabNotEqualsConverter();
		global::App.Client.Maui.Converters.GuidEqualsConverter __p = new global::App.Client.Maui.Converters.GuidEqualsConverter();
		global::App.Client.Maui.Converters.ReportItemBackgroundConverter __q = new global::App.Client.Maui.Converters.ReportItemBackgroundConverter();
		global::App.Client.Maui.Converters.ReportItemDateColorConverter __r = new global::App.Client.Maui.Converters.ReportItemDateColorConverter();
		global::App.Client.Maui.Converters.ReportItemTitleColorConverter __s = new global::App.Client.Maui.Converters.ReportItemTitleColorConverter();
		global::App.Client.Maui.Converters.BoolToColumnSpanConverter __t = new global::App.Client.Maui.Converters.BoolToColumnSpanConverter();
		global::App.Client.Maui.Converters.BoolToWarningTextColorConverter __u = new global::App.Client.Maui.Converters.BoolToWarningTextColorConverter();
		global::App.Client.Maui.Converters.LockIconConverter __v = new global::App.Client.Maui.Converters.LockIconConverter();
		global::App.Client.Maui.Converters.StringEqualsConverter __w = new global::App.Client.Maui.Converters.StringEqualsConverter();
		global::App.Client.Maui.Converters.InvertedStringEqualsConverter __x = new global::App.Client.Maui.Converters.InvertedStringEqualsConverter();
		global::Microsoft.Maui.Controls.ResourceDictionary __y = new global::Microsoft.Maui.Controls.ResourceDictionary();
		var app = this;
		var nameScope = Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(this) ?? new global::Microsoft.Maui.Controls.Internals.NameScope();
		Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(app, nameScope);
		app.Resources = __y;
		var __uri = new global::System.Uri(global::Resources.StringTable.GS(), global::System.UriKind.RelativeOrAbsolute);
		__aBcD.SetAndCreateSource<global::__XamlGeneratedCode__.__TypeCC427090356864A1>(__uri);
		__aBcD.Source = __uri;
		var mergedDictionaries = __y.MergedDictionaries;
		mergedDictionaries.Add(__aBcD);
		var __uri1 = new global::System.Uri(global::Resources.StringTable.Gs(), global::System.UriKind.RelativeOrAbsolute);
		__c.SetAndCreateSource<global::__XamlGeneratedCode__.__TypeFBFBDA6823F6D03F>(__uri1);
		__c.Source = __uri1;
		mergedDictionaries.Add(__c);
		var __uri2 = new global::System.Uri(global::Resources.StringTable.GT(), global::System.UriKind.RelativeOrAbsolute);
		__dD.SetAndCreateSource<global::__XamlGeneratedCode__.__Type85DCAD66AA865FA4>(__uri2);
		__dD.Source = __uri2;
		mergedDictionaries.Add(__dD);
		__y[global::Resources.StringTable.Gt()] = __a;
		__y[global::Resources.StringTable.GU()] = __b;
		__y[global::Resources.StringTable.Gu()] = __c0;
		__y[global::Resources.StringTable.GV()] = __d;
		__y[global::Resources.StringTable.Gv()] = __e;
		__y[global::Resources.StringTable.GW()] = __f;
		__y[global::Resources.StringTable.Gw()] = __g;
		__y[global::Resources.StringTable.GX()] = __h;
		__y[global::Resources.StringTable.Gx()] = __i;
		__y[global::Resources.StringTable.GY()] = __j;
		__y[global::Resources.StringTable.Gy()] = __k;
		__y[global::Resources.StringTable.GZ()] = __l;
		__y[global::Resources.StringTable.Gz()] = __m;
		__y[global::Resources.StringTable.gA()] = __n;
		__y[global::Resources.StringTable.ga()] = __o;
		__y[global::Resources.StringTable.gB()] = __p;
		__y[global::Resources.StringTable.gb()] = __q;
		__y[global::Resources.StringTable.gC()] = __r;
		__y[global::Resources.StringTable.gc()] = __s;
		__y[global::Resources.StringTable.gD()] = __t;
		__y[global::Resources.StringTable.gd()] = __u;
		__y[global::Resources.StringTable.gE()] = __v;
		__y[global::Resources.StringTable.ge()] = __w;
		__y[global::Resources.StringTable.gF()] = __x;
		app.Resources = __y;
	}
}
