using App.Client.Maui.Services;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
}
