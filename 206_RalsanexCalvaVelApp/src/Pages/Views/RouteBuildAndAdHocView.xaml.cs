/*
 * A .NET MAUI content view that takes its view model from the service container, runs its load and
 * hide-port-details commands, then builds its XAML. The bindable Route property feeds the view
 * model and reruns loading, and a tap shows its parameter under the terminal-name label in an
 * alert.
 */
using Microsoft.Extensions.Logging;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class RouteBuildAndAdHocView : ContentView
{

    public RouteBuildAndAdHocView()
    {
        // Set before InitializeComponent, so the bindings it builds find this view model already
        // in place.
        BindingContext = _viewModel = ServiceHelper.GetService<RouteBuildAndAdHocViewModel>();

        if (_viewModel.LoadDetailsCommand.CanExecute(null))
        {
            _viewModel.LoadDetailsCommand.Execute(null);
        }

        if (_viewModel.HideLinkedTerminalPortDetailsCommand.CanExecute(null))
        {
            _viewModel.HideLinkedTerminalPortDetailsCommand.Execute(null);
        }

        InitializeComponent();
    }

    public readonly RouteBuildAndAdHocViewModel _viewModel;

    /// <summary>
    /// MAUI raises propertyChanged only when the new value differs, so setting the same route again
    /// does not reload.
    /// </summary>
    public static readonly BindableProperty RouteProperty = BindableProperty.Create(nameof(Route), typeof(FmsOpticalRoute), typeof(RouteBuildAndAdHocView),
        propertyChanged: (view, _, route) => ((RouteBuildAndAdHocView)view).OnRouteChanged((FmsOpticalRoute)route));

    /// <summary>The route the page shows is handed on to the view model, which loads its terminals, ports and build measures.</summary>
    private void OnRouteChanged(FmsOpticalRoute route)
    {
        _viewModel.Route = route;
        if (_viewModel.LoadDetailsCommand.CanExecute(null))
            _viewModel.LoadDetailsCommand.Execute(null);
    }
    public FmsOpticalRoute Route
    {
        get => (FmsOpticalRoute)GetValue(RouteProperty);
        set => SetValue(RouteProperty, value);
    }
    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        object param = e.Parameter;

        string terminalDetail = $"{Localization.LABEL_OPTICAL_TERMINAL_NAME} : {param}\n";

        // Passing null as the accept text leaves the cancel label as the only button.
        Application.Current!.MainPage!.DisplayAlert(Localization.TITLE_TERMINAL_PORT_DETAILS, terminalDetail, null, Localization.LABEL_CANCEL);
    }
}
