/*
 * Exposes fixed help-guide strings from SoldeVanText for binding, plus a close command that pops
 * the current overlay through the injected overlay service.
 */
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace App.Client.Maui.ViewModels;

public partial class HelpGuideViewModel : ObservableObject
{
    private readonly IShellOverlayService _overlay;

    public string Title => VeldaNex.Data.SoldeVanText.HelpGuideTitle;

    public string GuideText => VeldaNex.Data.SoldeVanText.HelpGuideText;

    public string ShortcutsText => VeldaNex.Data.SoldeVanText.HelpShortcutsTitle;

    public HelpGuideViewModel(IShellOverlayService overlay)
    {
        _overlay = overlay;
    }

    [RelayCommand]
    private Task CloseAsync() => _overlay.PopAsync();
}
