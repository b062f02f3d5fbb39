using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class RouteMonitoringView
{
    private readonly RouteMonitoringViewModel _viewModel;

    public RouteMonitoringView()
    {
        BindingContext = _viewModel = ServiceHelper.GetService<RouteMonitoringViewModel>();

        if (_viewModel.LoadMonitoringDataCommand.CanExecute(null))
            _viewModel.LoadMonitoringDataCommand.Execute(null);

        InitializeComponent();
    }

    public static readonly BindableProperty RouteProperty = BindableProperty.Create(
            nameof(Route),
            typeof(FmsOpticalRoute),
            typeof(RouteBuildAndAdHocView),
            default(FmsOpticalRoute),
            BindingMode.OneWay);

    public FmsOpticalRoute Route
    {
        get { return (FmsOpticalRoute)GetValue(RouteProperty); }
        set { SetValue(RouteProperty, value); }
    }
}
