/*
 * Passes a route from a bindable property to a view model fetched from the service helper, which
 * also serves as the page's binding context. Monitoring data is loaded once at construction and
 * again whenever the bound route changes, each time only if the load command allows it.
 */
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class RouteMonitoringView
{
    private readonly RouteMonitoringViewModel _viewModel;

    public RouteMonitoringView()
    {
        // The view model is set before InitializeComponent, so it is already in place when the
        // markup is loaded.
        BindingContext = _viewModel = ServiceHelper.GetService<RouteMonitoringViewModel>();

        // This first load runs before any Route is bound, so it uses whatever route the view model
        // already holds.
        if (_viewModel.LoadMonitoringDataCommand.CanExecute(null))
            _viewModel.LoadMonitoringDataCommand.Execute(null);

        InitializeComponent();
    }

    /// <summary>
    /// The callback fires only when the bound value changes, which triggers each reload after
    /// construction.
    /// </summary>
    public static readonly BindableProperty RouteProperty = BindableProperty.Create(
            nameof(Route),
            typeof(FmsOpticalRoute),
            typeof(RouteMonitoringView),
            default(FmsOpticalRoute),
            BindingMode.OneWay,
            propertyChanged: (view, _, route) => ((RouteMonitoringView)view).OnRouteChanged((FmsOpticalRoute)route));

    /// <summary>The route the page shows is handed on to the view model, which loads its monitoring data.</summary>
    private void OnRouteChanged(FmsOpticalRoute route)
    {
        // Setting the route first means both CanExecute and the reload see the new route.
        _viewModel.Route = route;
        if (_viewModel.LoadMonitoringDataCommand.CanExecute(null))
            _viewModel.LoadMonitoringDataCommand.Execute(null);
    }

    public FmsOpticalRoute Route
    {
        get { return (FmsOpticalRoute)GetValue(RouteProperty); }
        set { SetValue(RouteProperty, value); }
    }
}
