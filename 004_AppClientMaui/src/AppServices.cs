// Managers/AppServices.cs
using App.Client.Maui.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using App.Client.Maui.Services;
using App.Core.Managers;
using Microsoft.Maui.Platform;
using App.Core.Services;
using App.Core.Utilities;
using App.Infrastructure.Managers;
using App.Infrastructure.Services;
using App.Infrastructure.Data;
using App.Infrastructure.Data.Initializers;
using App.Core.Models.Settings;
using App.Client.Maui.Helpers;
using App.Client.Maui.ViewModels.Survey;
using App.Client.Maui.ViewModels.SRT;
using App.Client.Maui.ViewModels.FuelOil;
using App.Client.Maui.Views;
using App.Client.Maui.Views.SRT;
using App.Client.Maui.Views.Seismic;
using App.Client.Maui.Views.FuelOil;
using App.Client.Maui.ViewModels.Seismic;
using App.Client.Maui.ViewModels.Seismic.Expeditor;
using App.Core.Models.Projects;
using App.Core.Services.Excel;
using App.Core.Services.FuelOilExcel;
using App.Core.Models.Projects.SRT;
using App.Infrastructure.Services.ExcelImport;
using VeldaNex.Core;
using VeldaNex.Core.AI;
using VeldaNex.Data;
using VeldaNex.Data.Services;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TestApp")]

namespace App.Client.Maui
{
    /// <summary>
    /// Static locator for application services, independent of any DI container.
    /// </summary>
    public static class AppServices
    {
        /// <summary>Exposes your composition root.</summary>
        public static IServiceProvider Services => ServiceManager.Services;


        /// <summary>Resolves an optional service, or null when it is not registered.</summary>
        public static T? Get<T>() where T : class
        => Services.GetService(typeof(T)) as T;

        /// <summary>Database context for EF Core operations.</summary>
        public static MudDataContext Db
       => ServiceManager.GetRequiredService<MudDataContext>();

        /// <summary>Application settings manager.</summary>
        public static IApplicationSettingsManager AppSettings
          => ServiceManager.GetRequiredService<IApplicationSettingsManager>();
    }
}
