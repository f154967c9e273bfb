using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Ui;

/// <summary>
/// MAUI hands <c>ICommand</c> no typed parameter, so every command binding —
/// <c>CommandParameter="{Binding .}"</c>, an <c>x:Reference</c>, or a literal —
/// arrives as an object that must be cast by each command method, and a failed
/// cast is a silent no-op. This helper casts once, for commands declared as
/// <c>object?</c>.
/// </summary>
internal static class CommandArg
{
    /// <summary>
    /// Returns the command parameter as <typeparamref name="T"/>. A
    /// <see cref="BindableObject"/> parameter (an <c>x:Reference</c>) is
    /// dereferenced to its parameter and binding context, so a command that needs
    /// the row behind a button works whether that button passes
    /// <c>CommandParameter="{Binding .}"</c> or
    /// <c>CommandParameter="{x:Reference ThatButton}"</c> — leaving the choice of
    /// binding style free of silent no-ops.
    /// </summary>
    public static T? Of<T>(object? parameter) where T : class
    {
        // A direct match wins, so a parameter that is both T and a BindableObject is never
        // dereferenced.
        if (parameter is T direct) return direct;
        if (parameter is BindableObject bo)
        {
            // The button's own CommandParameter is tried before its BindingContext.
            if (ReadCommandParameter(bo) is T viaReference) return viaReference;
            if (bo.BindingContext is T viaContext) return viaContext;
        }
        return null;
    }

    /// <summary>Returns a tab or code parameter from a typed binding, key, or x:Reference.</summary>
    public static string? Text(object? parameter)
    {
        // Empty strings are skipped, so an empty literal falls through and the method returns
        // null.
        if (parameter is string text && text.Length > 0) return text;
        if (parameter is TabItemVm tab) return tab.Key;
        if (parameter is LocalizedOptionVm option) return option.Code;
        if (parameter is BindableObject bo)
        {
            // Each BindableObject lookup also rejects empty strings and falls back to the binding
            // context.
            if (ReadCommandParameter(bo) is string referenced && referenced.Length > 0) return referenced;
            if (bo.BindingContext is string contextText && contextText.Length > 0) return contextText;
            if (bo.BindingContext is TabItemVm contextTab) return contextTab.Key;
            if (bo.BindingContext is LocalizedOptionVm contextOption) return contextOption.Code;
        }
        return null;
    }

    // Reads the CommandParameter of a Button, ImageButton or MenuFlyoutItem;
    // MenuFlyoutItem inherits it from MenuItem.
    private static object? ReadCommandParameter(BindableObject bo) => bo switch
    {
        Button b => b.CommandParameter,
        ImageButton ib => ib.CommandParameter,
        MenuFlyoutItem mi => mi.CommandParameter,
        _ => null
    };
}
