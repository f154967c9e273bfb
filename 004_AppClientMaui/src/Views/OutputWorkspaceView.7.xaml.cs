using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

/// <summary>
/// 回路・管路・幾何・流れの表示専用ワークスペース。
/// Pure code-behind; no event handlers.
/// </summary>
public partial class OutputWorkspaceView : ContentView
{
}
