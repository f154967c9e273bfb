/*
 * Backs a MAUI content view whose constructor only loads the layout declared in XAML.
 */
using App.Client.Maui.Services;
using App.Infrastructure.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Maui.Storage;

namespace App.Client.Maui.Views
{
    public partial class OutputWorkspaceView : ContentView
    {
        public OutputWorkspaceView()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
