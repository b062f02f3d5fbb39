using Ralsanex.CalvaVel.App.Pages.Views;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

/// <summary>
/// A port of an optical terminal: its last result, the test drawer and the test type choice.
/// </summary>
public partial class OpticalTerminalPortDetailsPage
{
    private readonly OpticalTerminalPortDetailsViewModel _viewModel;
    private ActivityIndicator MeasurementActivity;
    private TestParametersDrawerView TestDrawer;
    private Border TestTypePopup;
    private VerticalStackLayout TestTypesSelection;

    public OpticalTerminalPortDetailsPage(OpticalTerminalPortDetailsViewModel vm)
    {
        BindingContext = _viewModel = vm;
        InitializeComponent();
    }

    private object LoadTestTypeRadioTemplate() => new RadioButtonTemplate().LoadDataTemplate();

    private void HideTestTypeSelection(object sender, TappedEventArgs e) => _viewModel.DisplayTestTypeSelection = false;

    /// <summary>The checked radio button has set TestType; confirming applies what goes with it.</summary>
    private void OnConfirm(object sender, TappedEventArgs e)
    {
        _viewModel.UpdateTestTypeCommand.Execute(_viewModel.TestType);
        _viewModel.DisplayTestTypeSelection = false;
    }
}
