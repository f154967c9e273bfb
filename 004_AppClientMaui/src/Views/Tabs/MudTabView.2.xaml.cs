/*
 * Supplies MudTabView's markup with typed bindings, one static factory for each bound property
 * use. Each factory turns the markup's BindingExtension into a TypedBinding that reads a property
 * directly from MudSpecRowVm, MudRheologyRowVm or MudTabViewModel through delegates rather than
 * reflection. The getter supplies the value, the single handler names the object and property
 * whose change notifications make the binding read again, and the setter, when present, carries
 * target edits back into the view model. The factories share no state, and each call builds a new
 * binding, so they can run in any order. Only some factories copy Converter or StringFormat from
 * the extension.
 */
namespace App.Client.Maui.Views.Tabs;

[global::Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Views/Tabs/MudTabView.xaml")]
[global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Skip)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen, Version=10.0.0.0, Culture=neutral, PublicKeyToken=null", "10.0.0.0")]
public partial class MudTabView : global::Microsoft.Maui.Controls.ContentView
{
    /// <summary>
    /// Binds MudSpecRowVm.IsChoice as a read-only bool. The getter pairs the value with true, so
    /// the binding always treats the row as resolved. The setter is null, so even a two-way mode
    /// cannot push a value back into the row.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_16(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // The handler returns the row itself under the name IsChoice, so the binding listens to
        // that row's change notifications and reads the value again when IsChoice is raised.
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudSpecRowVm, bool>(
            getter: static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => (source.IsChoice, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudSpecRowVm, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => source, "IsChoice"),
            }
        )
        {
        };
        // Of the extension's settings, only Converter is copied here, so a converter named in the
        // markup is applied to IsChoice before the value reaches the target. With no converter,
        // the bool passes through unchanged.
        __binding.Converter = @extension.Converter;
        return __binding;
    }

    /// <summary>
    /// Read-only binding to the row's Key string, watched on the row under the name Key.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_17(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudSpecRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => (source.Key, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudSpecRowVm, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => source, "Key"),
            }
        )
        {
        };
        // Copying StringFormat lets the markup wrap Key in a pattern. For example, a format of
        // "[{0}]" shows a Key of "x" as "[x]". With no format set, the plain string is shown.
        __binding.StringFormat = @extension.StringFormat;
        return __binding;
    }

    /// <summary>
    /// Unlike the IsChoice and Key factories, this one passes a setter, so a two-way target can
    /// assign a new Label to the row. What the row does with that value depends on its own Label
    /// setter. No converter or format is copied from the extension.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_21(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudSpecRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => (source.Label, true),
            setter: static (global::App.Client.Maui.ViewModels.MudSpecRowVm source, string value) => source.Label = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudSpecRowVm, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => source, "Label"),
}
        )        {
        };
        return __binding;
    }

    /// <summary>
    /// Quantity is bound read-only. The setter is null, so edits on the target never reach the row,
    /// and the displayed value changes only when the row raises Quantity.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_24(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudSpecRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => (source.Quantity, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudSpecRowVm, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => source, "Quantity"),
            }
        )
        {
        };
        return __binding;
    }

    /// <summary>
    /// Read-only bool binding to IsText. No converter is copied, so whatever the target property
    /// is, it receives the raw bool.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_27(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudSpecRowVm, bool>(
            getter: static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => (source.IsText, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudSpecRowVm, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudSpecRowVm source) => source, "IsText"),
            }
        )
        {
        };
        return __binding;
    }

    /// <summary>
    /// The first of the view-model-level bindings. Its source type is MudTabViewModel rather than a
    /// row, so its handler listens to the tab view model's notifications for ShaleCec. The setter
    /// makes the string two-way, so text typed on the target is assigned to ShaleCec.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_32(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudTabViewModel, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => (source.ShaleCec, true),
            setter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source, string value) => source.ShaleCec = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudTabViewModel, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => source, "ShaleCec"),
}
        )        {
        };
        return __binding;
    }

    /// <summary>
    /// Two-way string binding to BentoniteCec on the tab view model. It has the same shape as the
    /// ShaleCec factory: the getter and setter act on the view model itself, and change
    /// notifications for BentoniteCec trigger a fresh read.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_34(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudTabViewModel, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => (source.BentoniteCec, true),
            setter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source, string value) => source.BentoniteCec = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudTabViewModel, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => source, "BentoniteCec"),
}
        )        {
        };
        return __binding;
    }

    /// <summary>
    /// Two-way string binding to HgsSg. The value crosses the binding as a string in both
    /// directions, so any parsing into a number happens outside this binding.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_36(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudTabViewModel, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => (source.HgsSg, true),
            setter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source, string value) => source.HgsSg = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudTabViewModel, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => source, "HgsSg"),
}
        )        {
        };
        return __binding;
    }

    /// <summary>
    /// Two-way string binding to LgsSg on the tab view model. The handler watches LgsSg, and the
    /// setter writes the target's string back unchanged.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_38(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudTabViewModel, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => (source.LgsSg, true),
            setter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source, string value) => source.LgsSg = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudTabViewModel, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => source, "LgsSg"),
}
        )        {
        };
        return __binding;
    }

    /// <summary>
    /// Read-only binding to the CalculationSampleOptions collection. The handler only reacts when
    /// the property itself is raised, for example when a new collection is assigned. Items added to
    /// or removed from the existing ObservableCollection are reported by the collection's own
    /// change events, not by this handler.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_41(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudTabViewModel, global::System.Collections.ObjectModel.ObservableCollection<string>>(
            getter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => (source.CalculationSampleOptions, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudTabViewModel, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => source, "CalculationSampleOptions"),
            }
        )
        {
        };
        return __binding;
    }

    /// <summary>
    /// Two-way int binding to CalculationSampleIndex. The getter returns whatever index the view
    /// model holds, and the setter writes back any int the target sends. Any range checking is up
    /// to the view model's property.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_7_47(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudTabViewModel, int>(
            getter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => (source.CalculationSampleIndex, true),
            setter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source, int value) => source.CalculationSampleIndex = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudTabViewModel, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => source, "CalculationSampleIndex"),
}
        )        {
        };
        return __binding;
    }

    /// <summary>
    /// Binds RecalculateCommand as an ICommand with no setter, so the target can invoke the command
    /// but never replace it.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_12_13(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // The cast makes the getter's tuple match the binding's ICommand value type. Because the
        // handler watches RecalculateCommand, assigning a different command on the view model and
        // raising that name updates the target.
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudTabViewModel, global::System.Windows.Input.ICommand>(
            getter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => ((global::System.Windows.Input.ICommand)source.RecalculateCommand, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudTabViewModel, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => source, "RecalculateCommand"),
            }
        )
        {
        };
        return __binding;
    }

    /// <summary>
    /// Read-only binding to RheologyRows on the tab view model. Its items are MudRheologyRowVm,
    /// which is the source type of every factory after this one. Replacing the collection is picked
    /// up through the handler, while item changes come from the ObservableCollection's own events.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_19_14(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudTabViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.MudRheologyRowVm>>(
            getter: static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => (source.RheologyRows, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudTabViewModel, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudTabViewModel source) => source, "RheologyRows"),
            }
        )
        {
        };
        return __binding;
    }

    /// <summary>
    /// Two-way string binding to a rheology row's Label. The handler listens on the row, so a Label
    /// change on one row refreshes only the targets bound to that row.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_19_24(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudRheologyRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => (source.Label, true),
            setter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source, string value) => source.Label = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudRheologyRowVm, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => source, "Label"),
}
        )        {
        };
        return __binding;
    }

    /// <summary>
    /// Read-only binding to a rheology row's Quantity. The setter is null, so target edits are not
    /// copied into the row.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_19_27(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudRheologyRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => (source.Quantity, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudRheologyRowVm, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => source, "Quantity"),
            }
        )
        {
        };
        return __binding;
    }

    /// <summary>
    /// Two-way string binding to the row's S0 property, watched under the name S0. No converter or
    /// format is copied, so the target sees and sends S0 as a plain string.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_19_30(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudRheologyRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => (source.S0, true),
            setter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source, string value) => source.S0 = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudRheologyRowVm, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => source, "S0"),
}
        )        {
        };
        return __binding;
    }

    /// <summary>
    /// Read-only binding to a rheology row's Key. Like the spec-row Key factory, it is the only
    /// rheology factory that copies anything from the extension.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_19_31(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudRheologyRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => (source.Key, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudRheologyRowVm, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => source, "Key"),
            }
        )
        {
        };
        // Copying StringFormat lets the markup decorate Key. For instance, a format of "{0} ="
        // shows a Key of "k" as "k =". With no format, Key appears as is.
        __binding.StringFormat = @extension.StringFormat;
        return __binding;
    }

    /// <summary>
    /// Same getter, setter and handler as the Label factory above. The markup binds Label in a
    /// second place, and that use gets its own factory and its own binding object rather than
    /// sharing one.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_19_32(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudRheologyRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => (source.Label, true),
            setter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source, string value) => source.Label = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudRheologyRowVm, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => source, "Label"),
}
        )        {
        };
        return __binding;
    }

    /// <summary>
    /// Read-only Quantity binding, identical to the earlier Quantity factory but serving a separate
    /// use in the markup, with its own binding instance.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_19_34(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudRheologyRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => (source.Quantity, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudRheologyRowVm, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => source, "Quantity"),
            }
        )
        {
        };
        return __binding;
    }

    /// <summary>
    /// Read-only bool binding to IsCalculated. No converter is copied, so the target receives the
    /// raw flag, and it reads again whenever the row raises IsCalculated.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_19_38(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudRheologyRowVm, bool>(
            getter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => (source.IsCalculated, true),
            setter: null,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudRheologyRowVm, object?>, string?>[] {
                new (static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => source, "IsCalculated"),
            }
        )
        {
        };
        return __binding;
    }

    /// <summary>
    /// Two-way string binding to the row's S1 property, built the same way as the S0 factory: the
    /// getter and setter act on the row, and notifications named S1 trigger a fresh read.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase CreateTemplateBinding_19_41(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        var __binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MudRheologyRowVm, string>(
            getter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => (source.S1, true),
            setter: static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source, string value) => source.S1 = value,
            handlers: new System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MudRheologyRowVm, object?>, string?>[] {
            new (static (global::App.Client.Maui.ViewModels.MudRheologyRowVm source) => source, "S1"),
}
        )        {
        };
        return __binding;
    }
}
