using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

/// <summary>
/// An ad hoc test of the route shown: its result, the test drawer and the test type choice. The drawer's start
/// button is the route details' (ValidateCanStartTestCommand), which the route details page answers by starting the test.
/// </summary>
public partial class OpticalRouteAdhocPage : ContentPage
{
    private readonly OpticalRouteDetailsViewModel _viewModel;

    public OpticalRouteAdhocPage(OpticalRouteDetailsViewModel vm)
    {
        BindingContext = _viewModel = vm;
        InitializeComponent();
    }

    private static object LoadTestTypeRadioTemplate() => LoadDataTemplate();

    private void HideTestTypeSelection(object sender, TappedEventArgs e) => _viewModel.DisplayTestTypeSelection = false;

    /// <summary>The checked radio button has set TestType; confirming applies what goes with it.</summary>
    private void OnConfirm(object sender, TappedEventArgs e)
    {
        _viewModel.UpdateTestTypeCommand.Execute(_viewModel.TestType);
        _viewModel.DisplayTestTypeSelection = false;
    }
}
