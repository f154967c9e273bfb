/*
 * Holds an invited seat's index, a display label such as "USER 2" for Index 2, and an observable
 * email.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>Invited workstation seat row.</summary>
public partial class WorkstationSeatSlot : ObservableObject
{
    public int Index { get; init; }

    public string Label => "USER " + Index;

    [ObservableProperty]
    private string _email = "";
}
