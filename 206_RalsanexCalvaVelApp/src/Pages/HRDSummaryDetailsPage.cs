using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Pages.Views;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

/// <summary>
/// The HRD summary of a route: one row per HRD (port, distance, loss, limit, deviation), loaded when the page opens.
/// </summary>
public partial class HRDSummaryDetailsPage
{
    private readonly HrdSummaryViewModel _viewModel;

    public HRDSummaryDetailsPage(HrdSummaryViewModel vm)
    {
        BindingContext = _viewModel = vm;
        this.SetDynamicResource(BackgroundColorProperty, "PrimaryPageBackgroundColor");

        var list = new ListView { HasUnevenRows = true, ItemTemplate = new DataTemplate(CreateLandscapeHrdCell) };
        list.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(HrdSummaryViewModel.HRDSummaryResultsList));
        list.SetBinding(IsVisibleProperty, nameof(HrdSummaryViewModel.ShowHRDSummary));
        var loading = new ActivityIndicator { IsRunning = true };
        loading.SetBinding(IsVisibleProperty, nameof(BaseViewModel.IsBusy));
        var error = new MeasurementErrorView();
        error.SetBinding(IsVisibleProperty, "DisplayMeasurementError");

        var grid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) },
            Children = { new ConnectionView(), error, list, loading }
        };
        Grid.SetRow(error, 1);
        Grid.SetRow(list, 2);
        Grid.SetRow(loading, 2);
        Content = grid;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (_viewModel.LoadPageCommand.CanExecute(null))
        {
            _viewModel.LoadPageCommand.Execute(null);
        }
    }

    /// <summary>A tapped port name (its row Id as parameter) opens the port's layout.</summary>
    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        var row = _viewModel.HRDSummaryResultsList.FirstOrDefault(item => Equals(item.Id, e.Parameter));
        if (row != null && _viewModel.ShowPortNameLayoutCommand.CanExecute(row))
        {
            _viewModel.ShowPortNameLayoutCommand.Execute(row);
        }
    }
}
