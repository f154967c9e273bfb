namespace App.Client.Maui.Services;

/// <summary>
/// Trạng thái điều hướng cho trang kích hoạt: có mở trang đăng ký hay không.
/// </summary>
public sealed class ActivationNavigationState
{
    /// <summary>
    /// Read by the activation page to decide whether to open registration.
    /// </summary>
    public bool OpenRegistrationPortal { get; set; }
}
