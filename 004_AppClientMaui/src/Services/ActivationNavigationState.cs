namespace App.Client.Maui.Services;

/// <summary>Transient activation page hints (non-persisted).</summary>
public sealed class ActivationNavigationState
{
    /// <summary>
    /// Sign-out sets this just before navigating to the activation route.
    /// </summary>
    public bool OpenRegistrationPortal { get; set; }
}
