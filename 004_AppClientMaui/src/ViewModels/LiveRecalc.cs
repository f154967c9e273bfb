using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Wires editable grid rows to a recalculation routine that runs after every property
/// change. A run that edits rows from inside the handler re-enters <see cref="Run"/>;
/// the guard drops that nested call.
/// </summary>
internal sealed class LiveRecalc
{
    private readonly Action<object?, string?> _recalc;
    private int _suppress;

    public LiveRecalc(Action<object?, string?> recalc)
    {
        _recalc = recalc;
    }

    /// <summary>True while a recalculation pass is running.</summary>
    public bool IsRunning { get; private set; }

    /// <summary>
    /// Runs the recalculation pass for <paramref name="sender"/> when it changes
    /// <paramref name="property"/>, unless an outer pass is already running or
    /// recalculation is suppressed.
    /// </summary>
    public void Run(object? sender = null, string? property = null)
    {
        // Drops both nested calls from inside _recalc and any call while a Suppress handle is
        // open; dropped changes are not replayed later.
        if (IsRunning || _suppress > 0) return;
        IsRunning = true;
        try
        {
            _recalc(sender, property);
        }
        finally
        {
            // Cleared in finally so an exception in _recalc does not block every later run.
            IsRunning = false;
        }
    }

    /// <summary>
    /// Calls <see cref="Run"/> whenever this row changes a property other than
    /// <c>RowNumber</c> or <c>IsSelected</c> — those are display bookkeeping, so they
    /// must not trigger a recalculation. Re-entrant writes from the callback are guarded
    /// by <see cref="Run"/>.
    /// </summary>
    public void Watch(INotifyPropertyChanged? row)
    {
        if (row == null) return;
        // Unsubscribing first keeps the handler attached once, so watching the same row twice
        // never runs recalculation twice.
        row.PropertyChanged -= OnRowChanged;
        row.PropertyChanged += OnRowChanged;
    }

    /// <summary>Calls <see cref="Watch"/> for every row of <paramref name="rows"/>.</summary>
    public void WatchAll<T>(IEnumerable<T> rows) where T : INotifyPropertyChanged
    {
        foreach (var row in rows)
            Watch(row);
    }

    /// <summary>
    /// <see cref="WatchAll{T}"/> plus a <see cref="INotifyCollectionChanged.CollectionChanged"/>
    /// subscription, so rows added later are watched as well.
    /// </summary>
    public void WatchCollection<T>(ObservableCollection<T> rows) where T : INotifyPropertyChanged
    {
        WatchAll(rows);
        // Same remove-then-add pattern, so calling this again does not double the collection
        // handler.
        rows.CollectionChanged -= OnCollectionChanged;
        rows.CollectionChanged += OnCollectionChanged;
    }

    /// <summary>
    /// Hides a batch of row changes from the recalculation until the returned
    /// handle is disposed.
    /// </summary>
    public IDisposable Suppress()
    {
        // A counter, not a flag, so nested Suppress calls stay suppressed until the last handle is
        // disposed.
        _suppress++;
        return new Release(this);
    }

    private void OnRowChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName is "RowNumber" or "IsSelected") return;
        Run(sender, e.PropertyName);
    }

    private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Only added items are watched; removed rows keep their handler.
        foreach (var item in e.NewItems ?? Array.Empty<object>())
            Watch(item as INotifyPropertyChanged);
    }

    private sealed class Release : IDisposable
    {
        private readonly LiveRecalc _owner;
        private bool _done;

        public Release(LiveRecalc owner) => _owner = owner;

        public void Dispose()
        {
            // Disposing the same handle twice decrements the counter once.
            if (_done) return;
            _done = true;
            _owner._suppress--;
        }
    }
}
