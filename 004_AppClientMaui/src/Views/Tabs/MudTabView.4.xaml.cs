/*
 * Builds a tab view that binds to itself and holds a fixed list of ten keyed measurement items
 * plus a set of bindable flags. The flags choose which default captions fill blank item labels.
 * The constructor loads the markup, makes the view its own binding context, hooks item and
 * collection changes, prepares a choice option for each item, and then picks one label set by flag
 * precedence. The Mud1 to Mud10 accessors read that list by position, so its order is part of the
 * contract.
 */
using System.Collections.ObjectModel;
using System.Linq;
using App.Client.Maui;
using App.Client.Maui.Controls;
using App.Client.Maui.Converters;
using App.Client.Maui.Resources.Strings;
using App.Client.Maui.Views.Dialogs;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using VeldaNex.Core;

namespace App.Client.Maui.Views.Tabs;

[XamlCompilation(XamlCompilationOptions.Skip)]
public partial class MudTabView : ContentView
{
    public MudTabView()
    {
        InitializeComponent();
        // This is set after InitializeComponent so markup bindings resolve against this view's own
        // properties, such as MudValues and the flags.
        BindingContext = this;
        // The collection-change hook is attached first and the existing items are then passed to
        // SubscribeToMudValues, so both the starting items and items added later get handled.
        MudValues.CollectionChanged += OnMudValuesChanged;
        SubscribeToMudValues(MudValues);
        // Each of the ten items goes through EnsureChoiceOption before any default labels are
        // filled in.
        EnsureChoiceOption(Mud1);
        EnsureChoiceOption(Mud2);
        EnsureChoiceOption(Mud3);
        EnsureChoiceOption(Mud4);
        EnsureChoiceOption(Mud5);
        EnsureChoiceOption(Mud6);
        EnsureChoiceOption(Mud7);
        EnsureChoiceOption(Mud8);
        EnsureChoiceOption(Mud9);
        EnsureChoiceOption(Mud10);
        // The flags are read during construction. Values a parent sets through markup or bindings
        // arrive only after the constructor returns, so these branches see construction-time
        // values. IsSasaeApply is checked before IsLhApply, so when both are true the first label
        // set wins. Each assignment only fills a blank label and never overwrites one already
        // present.
        if (IsSasaeApply)
        {
            if (string.IsNullOrWhiteSpace(Mud1.Label))
            {
                Mud1.Label = "口溝深度";
            }
            if (string.IsNullOrWhiteSpace(Mud2.Label))
            {
                Mud2.Label = "管重量";
            }
            if (string.IsNullOrWhiteSpace(Mud6.Label))
            {
                Mud6.Label = "口溝深度";
            }
            if (string.IsNullOrWhiteSpace(Mud7.Label))
            {
                Mud7.Label = "管重量";
            }
        }
        else if (IsLhApply)
        {
            if (string.IsNullOrWhiteSpace(Mud1.Label))
                Mud1.Label = "L 기준";
            if (string.IsNullOrWhiteSpace(Mud2.Label))
                Mud2.Label = "タル方川 기준";
            if (string.IsNullOrWhiteSpace(Mud3.Label))
                Mud3.Label = "タル方川 內徑";
            if (string.IsNullOrWhiteSpace(Mud4.Label))
                Mud4.Label = "낙차 高";
            if (string.IsNullOrWhiteSpace(Mud5.Label))
                Mud5.Label = "제품長";
            if (string.IsNullOrWhiteSpace(Mud6.Label))
                Mud6.Label = "양기준幅";
            if (string.IsNullOrWhiteSpace(Mud7.Label))
                Mud7.Label = "양기준幅";
        }
        else
        {
            if (string.IsNullOrWhiteSpace(Mud1.Label))
                Mud1.Label = "L 기준";
            if (string.IsNullOrWhiteSpace(Mud2.Label))
                Mud2.Label = "タル方川 어깨폭";
            if (string.IsNullOrWhiteSpace(Mud3.Label))
                Mud3.Label = "タル方川 배부름";
            if (string.IsNullOrWhiteSpace(Mud6.Label))
                Mud6.Label = "양기준幅";
            if (string.IsNullOrWhiteSpace(Mud7.Label))
                Mud7.Label = "양기준幅";
        }
    }

    /// <summary>
    /// Each property wraps its bindable property through GetValue and SetValue so bindings, styles
    /// and triggers can drive it. The getter's cast assumes the stored value has the declared type.
    /// </summary>
    public ReportCopyRequest? CopyRequest
    {
        get => (ReportCopyRequest?)GetValue(CopyRequestProperty);
        set => SetValue(CopyRequestProperty, value);
    }

    public bool ShowEdit
    {
        get => (bool)GetValue(ShowEditProperty);
        set => SetValue(ShowEditProperty, value);
    }

    public bool IsReadOnly
    {
        get => (bool)GetValue(IsReadOnlyProperty);
        set => SetValue(IsReadOnlyProperty, value);
    }

    public bool IsMeasurementModeEdit
    {
        get => (bool)GetValue(IsMeasurementModeEditProperty);
        set => SetValue(IsMeasurementModeEditProperty, value);
    }

    public bool IsLongspeedApply
    {
        get => (bool)GetValue(IsLongspeedApplyProperty);
        set => SetValue(IsLongspeedApplyProperty, value);
    }

    public bool IsSasaeApply
    {
        get => (bool)GetValue(IsSasaeApplyProperty);
        set => SetValue(IsSasaeApplyProperty, value);
    }

    public bool IsPgrApply
    {
        get => (bool)GetValue(IsPgrApplyProperty);
        set => SetValue(IsPgrApplyProperty, value);
    }

    public bool IsLhApply
    {
        get => (bool)GetValue(IsLhApplyProperty);
        set => SetValue(IsLhApplyProperty, value);
    }

    /// <summary>
    /// The items are listed in Mud1 to Mud10 key order, and the indexed accessors below rely on
    /// that order.
    /// </summary>
    public ObservableCollection<MudValueItem> MudValues { get; } =
    [
        new() { Key = "Mud1", Label = "L 기준" },
        new() { Key = "Mud2", Label = "A" },
        new() { Key = "Mud3", Label = "B" },
        new() { Key = "Mud4", Label = "C" },
        new() { Key = "Mud5", Label = "D" },
        new() { Key = "Mud6", Label = "H" },
        new() { Key = "Mud7", Label = "I" },
        new() { Key = "Mud8", Label = "J" },
        new() { Key = "Mud9" },
        new() { Key = "Mud10" }
    ];

    /// <summary>
    /// This is a positional lookup. Replacing or moving an entry changes which item it returns, and
    /// removing entries makes the higher accessors throw ArgumentOutOfRangeException.
    /// </summary>
    public MudValueItem Mud1 => MudValues[0];

    public MudValueItem Mud2 => MudValues[1];

    public MudValueItem Mud3 => MudValues[2];

    public MudValueItem Mud4 => MudValues[3];

    public MudValueItem Mud5 => MudValues[4];

    public MudValueItem Mud6 => MudValues[5];

    public MudValueItem Mud7 => MudValues[6];

    public MudValueItem Mud8 => MudValues[7];

    public MudValueItem Mud9 => MudValues[8];

    public MudValueItem Mud10 => MudValues[9];
}
