using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using QRCoder;
using VeldaNex.Data.ViewModels;
using VeldaNex.Core.DTOs;
using VeldaNex.Core.Witsml;

namespace App.Client.Maui.ViewModels;
