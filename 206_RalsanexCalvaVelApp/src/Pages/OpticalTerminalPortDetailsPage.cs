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
        // The drawer's start button asks the page, which starts the test on the port.
        _viewModel.StartTestEventHandler = (_, _) =>
        {
            if (_viewModel.StartTestCommand.CanExecute(null))
            {
                _viewModel.StartTestCommand.Execute(null);
            }
        };
        InitializeComponent();
    }

    /// <summary>The port's last result (its HRDs only, on a terminal port) and its route load when the page shows.</summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (_viewModel.LoadDetailsCommand.CanExecute(null))
        {
            _viewModel.LoadDetailsCommand.Execute(null);
        }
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
