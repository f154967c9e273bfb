/*
 * Runs Command when the attached element loses focus. The parameter is CommandParameter, or the
 * element's BindingContext when none is set. If the command throws, it is retried once with the
 * binding context.
 */
using System.Windows.Input;

namespace App.Client.Maui.Behaviors;

public class UnfocusedCommandBehavior : Behavior<VisualElement>
{
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command), typeof(ICommand), typeof(UnfocusedCommandBehavior));

    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
        nameof(CommandParameter), typeof(object), typeof(UnfocusedCommandBehavior));

    public ICommand? Command
    {
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    protected override void OnAttachedTo(VisualElement bindable)
    {
        base.OnAttachedTo(bindable);
        bindable.Unfocused += OnUnfocused;
    }

    protected override void OnDetachingFrom(VisualElement bindable)
    {
        bindable.Unfocused -= OnUnfocused;
        base.OnDetachingFrom(bindable);
    }

    private void OnUnfocused(object? sender, FocusEventArgs e)
    {
        // A null CommandParameter falls back to the sender's BindingContext, so a row-level
        // binding needs no explicit parameter.
        var parameter = CommandParameter ?? (sender as BindableObject)?.BindingContext;
        if (Command is not { } command)
        {
            return;
        }

        try
        {
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
        catch
        {
            // After CanExecute or Execute throws, Execute is retried with the row without checking
            // CanExecute. The retry is skipped when the row is null or is the same reference that
            // just failed. An exception from the retry is not caught here.
            var row = (sender as BindableObject)?.BindingContext;
            if (row is not null && row != parameter)
            {
                command.Execute(row);
            }
        }
    }
}
