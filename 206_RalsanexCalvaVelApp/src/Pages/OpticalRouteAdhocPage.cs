using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

/// <summary>
/// An ad hoc test of the route being built: its result, the test drawer and the test type choice.
/// </summary>
public partial class OpticalRouteAdhocPage : ContentPage
{
    private readonly RouteBuildAndAdHocViewModel _viewModel;

    public OpticalRouteAdhocPage(RouteBuildAndAdHocViewModel vm)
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
