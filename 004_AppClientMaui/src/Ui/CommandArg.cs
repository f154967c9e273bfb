using System.Linq;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Ui;

/// <summary>
/// Command argument intake that tolerates how the arg gets here: a direct
/// parameter, the command parameter of a button or menu item, or a tapped view's
/// `BindingContext`.
/// </summary>
internal static class CommandArg
{
    /// <summary>
    /// Checks in order: the parameter itself, then a control's CommandParameter, then its
    /// BindingContext. Returns null when none of them is a T.
    /// </summary>
    public static T? Of<T>(object? parameter) where T : class
    {
        if (parameter is T direct)
            return direct;

        if (parameter is BindableObject bo)
        {
            if (ReadCommandParameter(bo) is T viaParameter)
                return viaParameter;
            if (bo.BindingContext is T bound)
                return bound;
        }
        return null;
    }

    /// <summary>Action text from a non-empty string; tabs use Key, options use Code.</summary>
    public static string? Text(object? parameter)
    {
        // Empty strings do not return here; they fall through to the later checks.
        if (parameter is string direct && direct.Length > 0)
            return direct;
        if (parameter is TabItemVm tab)
            return tab.Key;
        if (parameter is LocalizedOptionVm option)
            return option.Code;

        // This repeats the same checks on the control's CommandParameter and BindingContext, in
        // that order.
        if (parameter is BindableObject bo)
        {
            if (ReadCommandParameter(bo) is string viaParameter && viaParameter.Length > 0)
                return viaParameter;
            if (bo.BindingContext is string bound && bound.Length > 0)
                return bound;
            if (bo.BindingContext is TabItemVm tabContext)
                return tabContext.Key;
            if (bo.BindingContext is LocalizedOptionVm optionContext)
                return optionContext.Code;
        }
        return null;
    }

    /// <summary>
    /// Only Button, ImageButton and MenuFlyoutItem supply a parameter here. Any other bindable
    /// gives null, so its BindingContext is tried next.
    /// </summary>
    private static object? ReadCommandParameter(BindableObject bo)
        => bo switch
        {
            Button b => b.CommandParameter,
            ImageButton b => b.CommandParameter,
            MenuFlyoutItem mi => mi.CommandParameter,
            _ => null,
        };
}
