using System.Collections.ObjectModel;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Engineering;

namespace App.Client.Maui.ViewModels;

/// <summary>One engineering tool of the hub (a ToolCatalog entry).</summary>
public sealed class ToolListItem
{
    public required string Id { get; init; }
    public required string Category { get; init; }
    public required string Title { get; init; }
    public required string Subtitle { get; init; }
}

/// <summary>Tools hub (ToolsHubPage): the ToolCatalog by category; Open pushes the calculator for a tool.</summary>
public partial class ToolsHubViewModel(IShellOverlayService overlay) : ObservableObject
{
    private const string AllCategories = "All tools";

    /// <summary>"All tools" first, then the catalog's categories.</summary>
    public ObservableCollection<string> Categories { get; } = [AllCategories, .. ToolCatalog.Categories];
    public ObservableCollection<ToolListItem> Tools { get; } = [];
    [ObservableProperty] public partial int SelectedCategoryIndex { get; set; } = -1;
    [ObservableProperty] public partial string CategoryHint { get; set; } = "";
    [ObservableProperty] public partial string ToolCountLabel { get; set; } = "";

    /// <summary>Called by the page when it is shown: lists every tool the first time.</summary>
    public void OnShown()
    {
        if (SelectedCategoryIndex < 0) SelectedCategoryIndex = 0;
        else Refresh();
    }

    partial void OnSelectedCategoryIndexChanged(int value) => Refresh();

    private void Refresh()
    {
        var category = SelectedCategoryIndex > 0 && SelectedCategoryIndex < Categories.Count ? Categories[SelectedCategoryIndex] : null;
        Tools.Clear();
        foreach (var t in category is null ? ToolCatalog.All : ToolCatalog.ForCategory(category))
            Tools.Add(new ToolListItem { Id = t.Id, Category = t.Category, Title = t.Title, Subtitle = t.Subtitle });
        CategoryHint = category ?? AllCategories;
        ToolCountLabel = Tools.Count == 1 ? "1 tool" : $"{Tools.Count} tools";
    }

    [RelayCommand]
    private Task OpenToolAsync(ToolListItem? item) =>
        item is null ? Task.CompletedTask : overlay.PushAsync<CalculatorPage>(new Dictionary<string, object> { ["toolId"] = item.Id });
}
