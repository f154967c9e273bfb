/*
 * A menu bar control that tracks which menu group is open and turns header taps into open or close
 * requests for its host. Tapping a header that is not open records its group and raises
 * MenuOpenRequested with the group, the header's horizontal offset up the visual tree, and the
 * current MenuCommand. Tapping the open header again raises MenuCloseRequested instead. A host
 * that closes the menu some other way should call NotifyMenuClosed, or the next tap on that header
 * will close rather than open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using App.Client.Maui.Ui;

namespace App.Client.Maui.Views.Controls;

public partial class ShellMenuBar : ContentView
{
    public static readonly BindableProperty GroupsProperty =
        BindableProperty.Create(
            nameof(Groups),
            typeof(IList<ShellMenuGroup>),
            typeof(ShellMenuBar));

    public static readonly BindableProperty MenuCommandProperty =
        BindableProperty.Create(
            nameof(MenuCommand),
            typeof(ICommand),
            typeof(ShellMenuBar));

    /// <summary>
    /// The group whose menu was last requested open, or null when none is. It is compared by
    /// reference, so only the same instance counts as already open.
    /// </summary>
    private ShellMenuGroup? _openGroup;

    public IList<ShellMenuGroup> Groups
    {
        get => (IList<ShellMenuGroup>)GetValue(GroupsProperty);
        set => SetValue(GroupsProperty, value);
    }

    public ICommand? MenuCommand
    {
        get => (ICommand?)GetValue(MenuCommandProperty);
        set => SetValue(MenuCommandProperty, value);
    }

    public event EventHandler<ShellMenuOpenEventArgs>? MenuOpenRequested;
    public event EventHandler? MenuCloseRequested;

    public ShellMenuBar()
    {
        InitializeComponent();
    }

    private void OnMenuHeaderTapped(object? sender, TappedEventArgs e)
    {
        // The tap handler may receive either the header view itself or its gesture recognizer as
        // sender.
        var headerView = ResolveMenuHeader(sender);
        if (headerView?.BindingContext is not ShellMenuGroup group)
        {
            return;
        }

        if (ReferenceEquals(_openGroup, group))
        {
            RequestClose();
            return;
        }

        _openGroup = group;
        // MenuCommand is read at tap time, so each open request carries whichever command is bound
        // at that moment.
        MenuOpenRequested?.Invoke(this, new ShellMenuOpenEventArgs(group, AccumulateX(headerView), MenuCommand));
    }

    /// <summary>
    /// Clears the open state without raising MenuCloseRequested, because the host has already
    /// closed the menu.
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

    private static VisualElement? ResolveMenuHeader(object? sender)
    {
        if (sender is VisualElement element)
        {
            return element;
        }

        if (sender is TapGestureRecognizer recognizer && recognizer.Parent is VisualElement parent)
        {
            return parent;
        }

        return null;
    }

    /// <summary>
    /// Adds the element's X, each VisualElement ancestor's X, and the left padding of every Layout
    /// ancestor. It stops at the first parent that is not a VisualElement. Example: a header at X
    /// 10 in a Layout at X 5 with left padding 8, under a non-visual parent, gives 10 + 5 + 8 = 23.
    /// </summary>
    private static double AccumulateX(VisualElement element)
    {
        double x = element.X;
        Element? parent = element.Parent;
        while (parent is VisualElement parentElement)
        {
            x += parentElement.X;
            if (parent is Layout layout) x += layout.Padding.Left;
            parent = parentElement.Parent;
        }
        return x;
    }
}

public sealed class ShellMenuOpenEventArgs : EventArgs
{
    public ShellMenuGroup Group { get; }
    public double HeaderX { get; }
    public ICommand? MenuCommand { get; }

    public ShellMenuOpenEventArgs(ShellMenuGroup group, double headerX, ICommand? menuCommand)
    {
        Group = group;
        HeaderX = headerX;
        MenuCommand = menuCommand;
    }
}
