/*
 * Supplies fixed text for a help overlay: a step-by-step user guide and a list of keyboard
 * shortcuts, both written as raw string literals. Its only dependency is the overlay service,
 * which the close command uses to dismiss the view.
 */
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Threading.Tasks;

namespace App.Client.Maui.ViewModels;

public partial class HelpGuideViewModel : ObservableObject
{
    /// <summary>
    /// Used only by CloseAsync to pop this overlay.
    /// </summary>
    private readonly IShellOverlayService _overlay;

    public HelpGuideViewModel(IShellOverlayService overlay)
    {
        _overlay = overlay;
    }

    /// <summary>
    /// A fixed string with no setter or change notification, so bindings read it once.
    /// </summary>
    public string Title => "VeldaNex user guide";

    /// <summary>
    /// Raw literal: line breaks and characters appear exactly as typed, and escape sequences are
    /// not processed.
    /// </summary>
    public string GuideText => """
Daily workflow (Well → Report → Output → Tools → Options)

1. Well — Create or select the well. Edit well data for casing, open hole, packages, and inventory templates. User report No., activity, engineer, and cell phone live on the Well tab.

2. Report — Open today's daily report. Fill Well, Survey, Mud, Inventory, Pump, Volume, Concentration, and Remarks. Inventory cumulative cost chains from the previous report automatically. Volume start vol chains the same way.

3. Save — Ctrl+S saves. A recovery draft is saved while you edit. Switching reports asks whether to save or discard unsaved changes.

4. Output — Go to Output for CALVORIX Excel, report PDF, recap, interval detail, and the output folder. Unsaved edits on the open report are included in those exports.

5. Tools — Hydraulics, rheology, unit conversion, foam, barite MW, fluids, and Mud AI Copilot.

6. Options — Units, language, WITSML, and Backup. Periodic zip backups run while the app is open; a backup is also written on exit. Restore only from a VeldaNex backup zip or .db — never paste a zip onto soldevan.db.

7. Help — This guide, keyboard shortcuts, and About.

If sign-in says the license is on another computer, that seat is bound to one workstation. Purchase an extra seat or sign in from the licensed PC.
""";
    /// <summary>
    /// Because this is a raw literal, the doubled backslashes in the folder path are shown as two
    /// characters each, not one.
    /// </summary>
    public string ShortcutsText => """
Keyboard shortcuts

Ctrl+S — Save the active report
Ctrl+N — New daily report
Ctrl+P — Print preview
F5 — Go to Output (calculate the daily report)
Ctrl+PageUp / Ctrl+PageDown — Previous / next report
Ctrl+Shift+O / Ctrl+Shift+I — Output / Input

Menus follow the MudPro layout: Well, Report, Output, Tools, Options, Help.
Data stays in Documents\\VeldaNex\\data. Backups are zip files in the Backup folder.
""";

    /// <summary>
    /// Returns the pop task directly, with no state to clean up first.
    /// </summary>
    [RelayCommand]
    private Task CloseAsync() => _overlay.PopAsync();
}
