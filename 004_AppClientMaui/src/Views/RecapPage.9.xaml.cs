/*
 * Creates the recap view model, fills it from the configure and lab-testing data services when the
 * app is AppMobile with services, then makes it the page's binding context.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Shapes;

namespace App.Client.Maui.Views;

public partial class RecapPage : App.Client.Maui.Services.IOverlayContentPage
{
    public static BindableProperty ClearOnLeaveProperty =
        BindableProperty.CreateAttached("ClearOnLeave", typeof(bool), typeof(RecapPage), false);

    public RecapPage()
    {
        InitializeComponent();

        var vm = new RecapViewModel();

        // Otherwise the view model is bound without synced data; GetRequiredService throws if
        // either service is unregistered.
        if (Microsoft.Maui.Controls.Application.Current is AppMobile app &&
            app.Services is not null)
        {
            vm.SyncConfigureData(app.Services.GetRequiredService<IConfigureDataService>());
            vm.SyncLabTestingData(app.Services.GetRequiredService<ILabTestingDataService>());
        }

        BindingContext = vm;
    }
}
