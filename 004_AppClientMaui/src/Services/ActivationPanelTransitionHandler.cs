/*
 * Delegate for an awaitable transition, given whether to show the registration portal and whether
 * to animate.
 */
using System.Threading.Tasks;

namespace App.Client.Maui.Services;

public delegate Task ActivationPanelTransitionHandler(bool showRegistrationPortal, bool animate);
