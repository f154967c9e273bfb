/*
 * Builds the recap page's bindings with static factory methods that use Binding.Create lambdas.
 * The first group reads the Unit, TotalUsed and FinalConc columns of one RecapConcentrationRowVm
 * row. The rest read RecapViewModel's export commands, CloseCommand and StatusMessage. Each
 * binding's source type is fixed by its lambda parameter, so it only resolves where the binding
 * context is of that type.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

/// <summary>
/// Модальное просмотрово-экспортирное окно: результаты по концентрациям компонентов
/// и чёрный buttons-бар с кнопкой «ОК» и кнопками экспорта.
/// </summary>
public partial class RecapPage : ContentPage, IOverlayContentPage
{
    public RecapPage()
    {
        // Loads the page's XAML-declared elements.
        InitializeComponent();
    }

    // Строка таблицы концентраций.
    internal static BindingBase UnitBinding() =>
        Binding.Create(static (RecapConcentrationRowVm row) => row.Unit);

    internal static BindingBase TotalUsedBinding() =>
        Binding.Create(static (RecapConcentrationRowVm row) => row.TotalUsed);

    internal static BindingBase FinalConcBinding() =>
        Binding.Create(static (RecapConcentrationRowVm row) => row.FinalConc);

    // Buttons-бар.
    internal static BindingBase ExportExcelCommandBinding() =>
        Binding.Create(static (RecapViewModel vm) => vm.ExportExcelCommand);

    /// <summary>
    /// Each command binding returns its command object unchanged, so the bound control follows that
    /// command's own state.
    /// </summary>
    internal static BindingBase ExportPdfCommandBinding() =>
        Binding.Create(static (RecapViewModel vm) => vm.ExportPdfCommand);

    internal static BindingBase ExportWordCommandBinding() =>
        Binding.Create(static (RecapViewModel vm) => vm.ExportWordCommand);

    internal static BindingBase CloseCommandBinding() =>
        Binding.Create(static (RecapViewModel vm) => vm.CloseCommand);

    // Строка статуса.
    internal static BindingBase StatusMessageBinding() =>
        Binding.Create(static (RecapViewModel vm) => vm.StatusMessage);
}
