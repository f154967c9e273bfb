/*
 * Holds one root service provider, set by Init, plus an optional per-flow session provider kept in
 * an AsyncLocal. Every lookup except CreateScope tries the session provider first, then falls back
 * to the root, and throws InvalidOperationException if neither is set. BeginSessionScope installs
 * a session provider and returns a handle; disposing the handle puts back whatever was there
 * before, so nested sessions unwind one level at a time.
 */
using System;
using System.Linq;
using System.Threading;
using App.Core.Managers;
using App.Core.Utilities;
using App.Infrastructure.Data;
using App.Infrastructure.Data.Initializers;
using App.Infrastructure.Managers;
using App.Client.Maui.Services;
using App.Client.Maui.Helpers;
using App.Core.Models.Settings;
using App.Client.Maui.ViewModels;
using App.Client.Maui.ViewModels.Survey;
using App.Client.Maui.ViewModels.SRT;
using App.Client.Maui.ViewModels.FuelOil;
using App.Client.Maui.Views;
using App.Client.Maui.Views.SRT;
using App.Client.Maui.ViewModels.Seismic;
using App.Client.Maui.ViewModels.Seismic.Expeditor;
using App.Core.Models.Projects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Storage;
using System.Net.Http;
using App.Client.Maui.Views.Seismic;
using App.Core.Services.Excel;
using App.Core.Services.FuelOilExcel;
using App.Core.Models.Projects.SRT;
using App.Infrastructure.Services.ExcelImport;

namespace App.Client.Maui
{
    /// <summary>
    /// Legacy application service locator.
    /// New code should inject IOilfieldDataService from VeldaNex.Data.Services.
    /// </summary>
    public static class ServiceManager
    {
        /// <summary>
        /// Service provider for the MAUI application.
        /// </summary>
        public static IServiceProvider Services
        {
            get
            {
                // A session provider wins even when Init was never called, so code inside a
                // session scope works without a root.
                if (SessionServices.Value != null)
                    return SessionServices.Value;

                if (_services is null)
                    throw new InvalidOperationException("ServiceManager.Services accessed before Init.");
                return _services;
            }
        }

        static IServiceProvider? _services;
        /// <summary>
        /// AsyncLocal makes the session provider follow the current async flow into awaits and
        /// tasks started after it is set; a value set inside a child flow does not leak back to the
        /// caller.
        /// </summary>
        static readonly AsyncLocal<IServiceProvider?> SessionServices = new();

        /// <summary>
        /// Initialize Service Provider in code.
        /// </summary>
        public static void Init(IServiceProvider services) => _services = services;

        /// <summary>
        /// Yields null when T is not registered or the resolved object is not a T, but still throws
        /// if no provider is available.
        /// </summary>
        public static T? Get<T>() where T : class
        => Services.GetService(typeof(T)) as T;

        /// <summary>
        /// Database context for EF Core operations.
        /// </summary>
        public static MudDataContext Db
           => GetRequiredService<MudDataContext>();

        public static IApplicationSettingsManager AppSettings
          => GetRequiredService<IApplicationSettingsManager>();

        /// <summary>
        /// Uses the same lookup order as Services, but throws when T is not registered instead of
        /// returning null.
        /// </summary>
        public static T GetRequiredService<T>() where T : notnull
        {
            if (SessionServices.Value != null)
                return SessionServices.Value.GetRequiredService<T>();

            if (_services is null)
                throw new InvalidOperationException("ServiceManager.Services accessed before Init.");

            return _services.GetRequiredService<T>();
        }

        /// <summary>
        /// Always scopes the root provider, even inside a session scope; the caller owns and
        /// disposes the returned scope.
        /// </summary>
        public static IServiceScope CreateScope()
        {
            if (_services is null)
                throw new InvalidOperationException("ServiceManager.Services accessed before Init.");

            return _services.CreateScope();
        }

        public static IDisposable BeginSessionScope(IServiceProvider sessionServices)
        {
            if (sessionServices is null)
                throw new ArgumentNullException(nameof(sessionServices));

            // Keeping the previous value lets scopes nest: begin A, then B; disposing B's handle
            // restores A, and disposing A's restores null.
            var previous = SessionServices.Value;
            SessionServices.Value = sessionServices;
            return new SessionScopeHandle(previous);
        }

        private sealed class SessionScopeHandle(IServiceProvider? previous) : IDisposable
        {
            public void Dispose()
            {
                SessionServices.Value = previous;
            }
        }
    }
}
