using System.Windows.Input;

namespace App.Client.Maui.Behaviors;

/// <summary>
/// Attaches a single delete item as the context flyout of a view. On Windows
/// a right-click on the view or any of its descendants shows it as well.
/// </summary>
public sealed class DeleteRowFlyoutBehavior : Behavior<View>
{
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command), typeof(ICommand), typeof(DeleteRowFlyoutBehavior));

    public static readonly BindableProperty MenuTextProperty = BindableProperty.Create(
        nameof(MenuText), typeof(string), typeof(DeleteRowFlyoutBehavior), "Supprimer");

    public ICommand? Command
    {
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public string MenuText
    {
        get => (string)GetValue(MenuTextProperty);
        set => SetValue(MenuTextProperty, value);
    }

    private View? _view;
    private MenuFlyoutItem? _item;

    protected override void OnAttachedTo(View bindable)
    {
        base.OnAttachedTo(bindable);
        _view = bindable;
        _item = new MenuFlyoutItem { Text = MenuText };
        _item.Clicked += OnMenuClicked;

        var flyout = new MenuFlyout();
        flyout.Add(_item);
        FlyoutBase.SetContextFlyout(bindable, flyout);

        bindable.HandlerChanged += OnViewHandlerChanged;
        bindable.Loaded += OnViewLoaded;
        AttachRightClickHosting(bindable);
    }

    protected override void OnPropertyChanged(string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        if (propertyName == MenuTextProperty.PropertyName && _item is not null)
        {
            _item.Text = MenuText;
        }
    }

    protected override void OnDetachingFrom(View bindable)
    {
        bindable.HandlerChanged -= OnViewHandlerChanged;
        bindable.Loaded -= OnViewLoaded;
        DetachRightClickHosting();
        if (_item is not null)
        {
            _item.Clicked -= OnMenuClicked;
        }
        FlyoutBase.SetContextFlyout(bindable, null);
        _view = null;
        _item = null;
        base.OnDetachingFrom(bindable);
    }

    private void OnViewHandlerChanged(object? sender, EventArgs e)
    {
        if (_view is not null)
        {
            AttachRightClickHosting(_view);
        }
    }

    private void OnViewLoaded(object? sender, EventArgs e)
    {
        if (_view is not null)
        {
            AttachRightClickHosting(_view);
        }
    }

    private void OnMenuClicked(object? sender, EventArgs e) => Delete();

    private void Delete()
    {
        var row = (_view as BindableObject)?.BindingContext;
        if (Command is not { } command || row is null)
        {
            return;
        }

        if (command.CanExecute(row))
        {
            command.Execute(row);
        }
    }

#if WINDOWS
    private readonly List<(Microsoft.UI.Xaml.UIElement Element, object Registration)> _roots = [];

    private void AttachRightClickHosting(View view)
    {
        DetachRightClickHosting();
        AttachToElement(view.Handler?.PlatformView as Microsoft.UI.Xaml.UIElement);
        if ((view as IVisualTreeElement)?.GetVisualTreeDescendants() is { } descendants)
        {
            foreach (var descendant in descendants)
            {
                if ((descendant as VisualElement)?.Handler?.PlatformView is Microsoft.UI.Xaml.UIElement element)
                {
                    AttachToElement(element);
                }
            }
        }
    }

    private void AttachToElement(Microsoft.UI.Xaml.UIElement? element)
    {
        if (element is null || _roots.Any(m => ReferenceEquals(m.Element, element)))
        {
            return;
        }

        Windows.Foundation.TypedEventHandler<Microsoft.UI.Xaml.UIElement, Microsoft.UI.Xaml.Input.ContextRequestedEventArgs> handler = Element_ContextRequested;
        element.AddHandler(Microsoft.UI.Xaml.UIElement.ContextRequestedEvent, handler, true);
        _roots.Add((element, handler));
    }

    private void DetachRightClickHosting()
    {
        foreach (var (element, handler) in _roots)
        {
            element.RemoveHandler(Microsoft.UI.Xaml.UIElement.ContextRequestedEvent, handler);
        }
        _roots.Clear();
    }

    private void Element_ContextRequested(Microsoft.UI.Xaml.UIElement sender, Microsoft.UI.Xaml.Input.ContextRequestedEventArgs e)
    {
        e.Handled = true;
        var flyout = new Microsoft.UI.Xaml.Controls.MenuFlyout();
        var item = new Microsoft.UI.Xaml.Controls.MenuFlyoutItem { Text = MenuText };
        item.Click += (_, _) => Delete();
        flyout.Items.Add(item);

        if (e.TryGetPosition(sender, out var point))
        {
            flyout.ShowAt(sender, point);
        }
        else if (sender is Microsoft.UI.Xaml.FrameworkElement frameworkElement)
        {
            flyout.ShowAt(frameworkElement);
        }
    }
#else
    private void AttachRightClickHosting(View view) { }
    private void DetachRightClickHosting() { }
#endif
}
