using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Generic read-only / read-write label–value row used by summary grids.
/// </summary>
public partial class LabelValueRowVm : ObservableObject
{
    /// <summary>
    /// The generated Label and Value raise PropertyChanged, so the summary grid follows edits.
    /// </summary>
    [ObservableProperty]
    private string _label = string.Empty;

    [ObservableProperty]
    private string _value = string.Empty;

    /// <summary>True → render as a read-only label, false → editable input.</summary>
    public bool IsReadOnly { get; init; }

    /// <summary>True → show the row's secondary action.</summary>
    public bool HasRowAction { get; init; }

    /// <summary>Use question-mark icon for the secondary action.</summary>
    public bool IsQuestionIcon { get; init; }

    /// <summary>
    /// Nullable, and set independently of HasRowAction.
    /// </summary>
    public IRelayCommand? RowActionCommand { get; init; }
}
