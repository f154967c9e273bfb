/*
 * Shows a bar of menu group headers and turns taps on them into requests for the host to open or
 * close a menu, tracking which group is open so that a second tap on the same header closes it. A
 * tap is traced to the element that was tapped, and that element's BindingContext supplies the
 * group. The handler then works out the header's horizontal position within the visual tree and
 * raises MenuOpenRequested with the group, that position and the bound MenuCommand. When the menu
 * closes by other means, the host calls NotifyMenuClosed so the next tap on that header opens it
 * again.
 */
using System;
using System.Collections.Generic;
using App.Client.Maui.Ui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace App.Client.Maui.Views.Controls;

public sealed class ShellMenuOpenEventArgs : EventArgs
{
    public ShellMenuOpenEventArgs(
        ShellMenuGroup group,
        double headerX,
        System.Windows.Input.ICommand? menuCommand)
    {
        Group = group;
        HeaderX = headerX;
        MenuCommand = menuCommand;
    }

    public ShellMenuGroup Group { get; }

    public double HeaderX { get; }

    public System.Windows.Input.ICommand? MenuCommand { get; }
}

public partial class ShellMenuBar : ContentView
{
    /// <summary>
    /// Group whose menu was last requested open, or null when none is open; it is compared by
    /// reference, not by value.
    /// </summary>
    private ShellMenuGroup? _openGroup;

    public static readonly BindableProperty GroupsProperty =
        BindableProperty.Create(
            nameof(Groups),
            typeof(IList<ShellMenuGroup>),
            typeof(ShellMenuBar));

    public static readonly BindableProperty MenuCommandProperty =
        BindableProperty.Create(
            nameof(MenuCommand),
            typeof(System.Windows.Input.ICommand),
            typeof(ShellMenuBar));

    public IList<ShellMenuGroup>? Groups
    {
        get => (IList<ShellMenuGroup>?)GetValue(GroupsProperty);
        set => SetValue(GroupsProperty, value);
    }

    public System.Windows.Input.ICommand? MenuCommand
    {
        get => (System.Windows.Input.ICommand?)GetValue(MenuCommandProperty);
        set => SetValue(MenuCommandProperty, value);
    }

    public event EventHandler<ShellMenuOpenEventArgs>? MenuOpenRequested;

    public event EventHandler? MenuCloseRequested;

    public ShellMenuBar()
    {
        InitializeComponent();
    }

    private void OnGroupTapped(object? sender, TappedEventArgs e)
    {
        VisualElement? element = ResolveVisualElement(sender);
        // A tap on an element whose BindingContext is not a ShellMenuGroup is ignored and leaves
        // the open state unchanged.
        if (element?.BindingContext is not ShellMenuGroup group)
        {
            return;
        }

        // Tapping the header of the group that is already open closes it instead of opening it
        // again.
        if (ReferenceEquals(_openGroup, group))
        {
            RequestClose();
            return;
        }

        // Tapping a different header while a menu is open switches straight to the new group
        // without raising MenuCloseRequested first.
        _openGroup = group;
        double headerX = ComputeAbsoluteX(element);

        MenuOpenRequested?.Invoke(
            this,
            new ShellMenuOpenEventArgs(group, headerX, MenuCommand));
    }

    /// <summary>
    /// Clears the open group without raising MenuCloseRequested; if it is not called, the next tap
    /// on the last group is treated as a close.
    /// </summary>
    public void NotifyMenuClosed()
    {
        _openGroup = null;
    }

    public void RequestClose()
    {
        _openGroup = null;
        MenuCloseRequested?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The sender is either the tapped element itself or a TapGestureRecognizer whose Parent is
    /// that element; any other sender yields null.
    /// </summary>
    private static VisualElement? ResolveVisualElement(object? sender)
    {
        if (sender is VisualElement visualElement)
        {
            return visualElement;
        }

        if (sender is TapGestureRecognizer tapGestureRecognizer &&
            tapGestureRecognizer.Parent is VisualElement tapParent)
        {
            return tapParent;
        }

        return null;
    }

    /// <summary>
    /// Adds the X of each VisualElement ancestor plus the left padding of each Layout ancestor, and
    /// stops at the first parent that is not a VisualElement; for example, an element at X 40
    /// inside a layout at X 10 with left padding 8 gives 58.
    /// </summary>
    private static double ComputeAbsoluteX(VisualElement element)
    {
        double absoluteX = element.X;
        Element? parent = element.Parent;
        while (parent is VisualElement parentElement)
        {
            absoluteX += parentElement.X;
            if (parent is Layout layout)
            {
                absoluteX += layout.Padding.Left;
            }

            parent = parentElement.Parent;
        }

        return absoluteX;
    }
}
