namespace App.Bootstrap;

[System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.BindingSourceGen, Version=10.0.0.0, Culture=neutral, PublicKeyToken=null", "10.0.0.0")]
internal static class BindingModeHelper
{
    private static bool ShouldUseSetter(Microsoft.Maui.Controls.BindingMode bindingMode, Microsoft.Maui.Controls.BindableProperty bindableProperty)
    {
        return bindingMode == Microsoft.Maui.Controls.BindingMode.OneWayToSource || bindingMode == Microsoft.Maui.Controls.BindingMode.TwoWay || bindingMode == Microsoft.Maui.Controls.BindingMode.Default && (bindableProperty.DefaultBindingMode == Microsoft.Maui.Controls.BindingMode.OneWayToSource || bindableProperty.DefaultBindingMode == Microsoft.Maui.Controls.BindingMode.TwoWay);
    }

    private static bool ShouldUseSetter(Microsoft.Maui.Controls.BindingMode bindingMode)
    {
        return bindingMode == Microsoft.Maui.Controls.BindingMode.OneWayToSource || bindingMode == Microsoft.Maui.Controls.BindingMode.TwoWay || bindingMode == Microsoft.Maui.Controls.BindingMode.Default;
    }
}
