using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views {
    public partial class OutputWorkspaceView : ContentView {
        internal static BindingBase CreateCostGroupNameBinding(BindingExtension extension) {
            return BindingBase.Create(static (OutputCostGroupDisplayRow source) => source.Group);
        }
        
        internal static BindingBase CreateCostGroupDailyCostBinding(BindingExtension extension) {
            return BindingBase.Create(static (OutputCostGroupDisplayRow source) => source.DailyCost);
        }
        
        internal static BindingBase CreateCostGroupCumulativeBinding(BindingExtension extension) {
            return BindingBase.Create(static (OutputCostGroupDisplayRow source) => source.Cumulative);
        }
        
        internal static BindingBase CreateCostGroupPercentBinding(BindingExtension extension) {
            return BindingBase.Create(static (OutputCostGroupDisplayRow source) => source.Percent);
        }
    }
}
