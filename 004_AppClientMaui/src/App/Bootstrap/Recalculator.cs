/*
 * Funnels change notifications from items and observable collections into the single recalculation
 * callback given at construction. The attach methods unsubscribe before subscribing, so attaching
 * the same object twice does not double the calls. Recalculate skips the callback while it is
 * already running or while any Suspend scope is open, so changes raised by the callback itself are
 * dropped rather than recursed.
 */
using Resources;

namespace App.Bootstrap;

internal sealed class Recalculator
{
    private readonly Action<object?, string?> _recalculate;
    /// <summary>
    /// Number of open Suspend scopes. Two nested scopes give 2, and recalculation resumes only
    /// after both are disposed.
    /// </summary>
    private int _suspendCount;

    public Recalculator(Action<object?, string?> recalc)
    {
        _recalculate = recalc;
    }

    public bool IsRunning { get; private set; }

    public void AttachPropertyChanged(System.ComponentModel.INotifyPropertyChanged? item)
    {
        if (item == null)
        {
            return;
        }

        item.PropertyChanged -= OnItemPropertyChanged;
        item.PropertyChanged += OnItemPropertyChanged;
    }

    public void AttachAll<T>(IEnumerable<T> items)
        where T : System.ComponentModel.INotifyPropertyChanged
    {
        foreach (var item in items)
            AttachPropertyChanged(item);
    }

    public void AttachCollection<T>(System.Collections.ObjectModel.ObservableCollection<T> items)
        where T : System.ComponentModel.INotifyPropertyChanged
    {
        AttachAll<T>(items);
        items.CollectionChanged -= OnCollectionChanged;
        items.CollectionChanged += OnCollectionChanged;
    }

    public IDisposable Suspend()
    {
        _suspendCount++;
        return new SuspendScope(this);
    }

    public void Recalculate(object? sender = null, string? propertyName = null)
    {
        if (IsRunning || _suspendCount > 0)
            return;

        IsRunning = true;
        try
        {
            _recalculate(sender, propertyName);
        }
        finally
        {
            // Reset in finally so an exception from the callback does not leave every later call
            // skipped.
            IsRunning = false;
        }
    }

    private void OnItemPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var propertyName = e.PropertyName;
        // Changes to either of these two StringTable names never trigger recalculation.
        if (propertyName == StringTable.aK() || propertyName == StringTable.rp())
            return;

        Recalculate(sender, e.PropertyName);
    }

    private void OnCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Only added items are attached; items not implementing the interface become null and are
        // skipped.
        foreach (var item in e.NewItems ?? Array.Empty<object>())
            AttachPropertyChanged(item as System.ComponentModel.INotifyPropertyChanged);

        Recalculate(sender, null);
    }

    private sealed class SuspendScope : IDisposable
    {
        private readonly Recalculator _owner;
        private bool _disposed;

        public SuspendScope(Recalculator owner)
        {
            _owner = owner;
        }

        public void Dispose()
        {
            if (_disposed)
                return;

            _disposed = true;
            // Disposing does not run a catch-up recalculation, so changes made while suspended are
            // not replayed.
            _owner._suspendCount--;
        }
    }
}
