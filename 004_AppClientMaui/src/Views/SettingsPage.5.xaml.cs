#pragma warning disable CA1416 // SettingsPage is MAUI-only (Android/iOS/Catalyst)
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using VeldaNex.Core.Narration.ClientProfiles;

namespace App.Client.Maui.Views;

/// <summary>
/// Settings overlay. Built around the Profile → Section layout:
///
/// 1. User picks a <see cref="ExtensionProfile"/> from host-injected
///    options (profiles are owned by the running AGG; GBA doesn't
///    enumerate them itself).
/// 2. User picks a section from the profile's injected
///    <see cref="SettingsSectionTab"/>s. Each section is rendered by
///    its own View + ViewModel registered via <see cref="SettingsSection"/>,
///    so adding a fourth section is one class + one descriptor entry,
///    not six file edits.
/// 3. Route-level concerns such as the General section's backup folder,
///    auto-backup, and mobile pairing controls
///    stay on the host — GBA renders them with its default
///    host. Other sections (e.g. TextMud's game-specific fields) are
///    injected by the host from its own codebase.
/// </summary>
public partial class SettingsPage : ContentPage, IOverlayContentPage
{
}

#pragma warning restore CA1416
