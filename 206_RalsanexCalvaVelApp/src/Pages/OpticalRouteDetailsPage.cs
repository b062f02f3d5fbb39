using Ralsanex.CalvaVel.App.Pages.Views;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

/// <summary>
/// A route found by search: its monitoring, its build and ad hoc tests, the result of the last test run here and
/// the test drawer that starts one.
/// </summary>
public class OpticalRouteDetailsPage : OrientationContentPage
{
    private readonly OpticalRouteDetailsViewModel _viewModel;

    public OpticalRouteDetailsPage(OpticalRouteDetailsViewModel vm)
    {
        BindingContext = _viewModel = vm;
        Title = Localization.TITLE_ROUTE_DETAILS;
        this.SetDynamicResource(BackgroundColorProperty, "PrimaryPageBackgroundColor");
        // The drawer's start button asks the page, which starts the test.
        _viewModel.StartTestEventHandler += (_, _) =>
        {
            if (_viewModel.StartTestCommand.CanExecute(null))
            {
                _viewModel.StartTestCommand.Execute(null);
            }
        };

        var subHeader = new SubHeaderView { HeaderName = Localization.TITLE_ROUTE_DETAILS };
        subHeader.SetBinding(SubHeaderView.TextProperty, "Route.Name");
        var error = new MeasurementErrorView();
        error.SetBinding(IsVisibleProperty, nameof(TestViewModel.DisplayMeasurementError));

        var monitoring = new RouteMonitoringView();
        // Each view has its own view model as binding context: the route comes from the page's.
        monitoring.SetBinding(RouteMonitoringView.RouteProperty, new Binding(nameof(OpticalRouteDetailsViewModel.Route), source: vm));
        var build = new RouteBuildAndAdHocView();
        build.SetBinding(RouteBuildAndAdHocView.RouteProperty, new Binding(nameof(OpticalRouteDetailsViewModel.Route), source: vm));

        var running = new ActivityIndicator { IsRunning = true };
        running.SetBinding(IsVisibleProperty, nameof(TestViewModel.TestRunning));
        var hrd = new HRDResultView();
        hrd.SetBinding(IsVisibleProperty, nameof(TestViewModel.DisplayHrd));
        var iolm = new IolmResultView();
        iolm.SetBinding(IsVisibleProperty, nameof(TestViewModel.DisplayViewer));
        iolm.SetBinding(IolmResultView.IolmBriefJsonProperty, "TestResult.Json");

        var drawer = new TestParametersDrawerView { VerticalOptions = LayoutOptions.End };
        drawer.SetBinding(TestParametersDrawerView.CurrentStartTestButtonStateProperty, nameof(TestViewModel.CurrentStartTestButtonState));

        var grid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) },
            Children =
            {
                subHeader, new ConnectionView(), error,
                new ScrollView { Content = new VerticalStackLayout { Children = { monitoring, build, running, hrd, iolm } } },
                drawer
            }
        };
        Grid.SetRow(grid.Children[1] as BindableObject, 1);
        Grid.SetRow(error, 2);
        Grid.SetRow(grid.Children[3] as BindableObject, 3);
        Grid.SetRow(drawer, 3);
        Content = grid;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (_viewModel.LoadDetailsCommand.CanExecute(null))
        {
            _viewModel.LoadDetailsCommand.Execute(null);
        }
    }
}
