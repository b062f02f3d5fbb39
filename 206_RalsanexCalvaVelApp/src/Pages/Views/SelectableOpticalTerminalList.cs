using System.Collections.ObjectModel;
using System.Windows.Input;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Resources;

namespace Ralsanex.CalvaVel.App.Pages.Views;

/// <summary>
/// The ports of an optical terminal: pulled to refresh, more loaded at the end of the list, a check box per port in
/// selection mode (with a "select all" switch), and a tap on a port opening its test details.
/// </summary>
public class SelectableOpticalTerminalList : ContentView
{
    public static readonly BindableProperty OpticalTerminalDetailPortsProperty = BindableProperty.Create(nameof(OpticalTerminalDetailPorts), typeof(ObservableCollection<SelectableOpticalDevicePort>), typeof(SelectableOpticalTerminalList));
    public static readonly BindableProperty InSelectionModeProperty = BindableProperty.Create(nameof(InSelectionMode), typeof(bool), typeof(SelectableOpticalTerminalList));
    public static readonly BindableProperty AllPortsSelectedProperty = BindableProperty.Create(nameof(AllPortsSelected), typeof(bool), typeof(SelectableOpticalTerminalList));
    public static readonly BindableProperty DisplayLoadingProperty = BindableProperty.Create(nameof(DisplayLoading), typeof(bool), typeof(SelectableOpticalTerminalList));
    public static readonly BindableProperty IsPortRefreshingProperty = BindableProperty.Create(nameof(IsPortRefreshing), typeof(bool), typeof(SelectableOpticalTerminalList), defaultBindingMode: BindingMode.TwoWay);
    public static readonly BindableProperty ToggleAllPortsSelectedCommandProperty = BindableProperty.Create(nameof(ToggleAllPortsSelectedCommand), typeof(ICommand), typeof(SelectableOpticalTerminalList));
    public static readonly BindableProperty ReloadOpticalTerminalPortsCommandProperty = BindableProperty.Create(nameof(ReloadOpticalTerminalPortsCommand), typeof(ICommand), typeof(SelectableOpticalTerminalList));
    public static readonly BindableProperty LoadMoreOpticalTerminalPortsCommandProperty = BindableProperty.Create(nameof(LoadMoreOpticalTerminalPortsCommand), typeof(ICommand), typeof(SelectableOpticalTerminalList));
    public static readonly BindableProperty GoToTestDetailCommandProperty = BindableProperty.Create(nameof(GoToTestDetailCommand), typeof(ICommand), typeof(SelectableOpticalTerminalList));

    public ObservableCollection<SelectableOpticalDevicePort> OpticalTerminalDetailPorts { get => (ObservableCollection<SelectableOpticalDevicePort>)GetValue(OpticalTerminalDetailPortsProperty); set => SetValue(OpticalTerminalDetailPortsProperty, value); }
    public bool InSelectionMode { get => (bool)GetValue(InSelectionModeProperty); set => SetValue(InSelectionModeProperty, value); }
    public bool AllPortsSelected { get => (bool)GetValue(AllPortsSelectedProperty); set => SetValue(AllPortsSelectedProperty, value); }
    public bool DisplayLoading { get => (bool)GetValue(DisplayLoadingProperty); set => SetValue(DisplayLoadingProperty, value); }
    public bool IsPortRefreshing { get => (bool)GetValue(IsPortRefreshingProperty); set => SetValue(IsPortRefreshingProperty, value); }
    public ICommand ToggleAllPortsSelectedCommand { get => (ICommand)GetValue(ToggleAllPortsSelectedCommandProperty); set => SetValue(ToggleAllPortsSelectedCommandProperty, value); }
    public ICommand ReloadOpticalTerminalPortsCommand { get => (ICommand)GetValue(ReloadOpticalTerminalPortsCommandProperty); set => SetValue(ReloadOpticalTerminalPortsCommandProperty, value); }
    public ICommand LoadMoreOpticalTerminalPortsCommand { get => (ICommand)GetValue(LoadMoreOpticalTerminalPortsCommandProperty); set => SetValue(LoadMoreOpticalTerminalPortsCommandProperty, value); }
    public ICommand GoToTestDetailCommand { get => (ICommand)GetValue(GoToTestDetailCommandProperty); set => SetValue(GoToTestDetailCommandProperty, value); }

    public SelectableOpticalTerminalList()
    {
        var selectAll = new CheckBox();
        selectAll.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(AllPortsSelected), source: this));
        selectAll.CheckedChanged += (_, e) =>
        {
            if (e.Value != AllPortsSelected && ToggleAllPortsSelectedCommand?.CanExecute(null) == true)
            {
                ToggleAllPortsSelectedCommand.Execute(null);
            }
        };
        var selectAllRow = new HorizontalStackLayout { Children = { selectAll, new Label { Text = Localization.LABEL_SELECT_ALL, VerticalOptions = LayoutOptions.Center } } };
        selectAllRow.SetBinding(IsVisibleProperty, new Binding(nameof(InSelectionMode), source: this));

        var ports = new CollectionView
        {
            SelectionMode = SelectionMode.None,
            RemainingItemsThreshold = 1,
            ItemTemplate = new DataTemplate(CreatePortItem)
        };
        ports.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(OpticalTerminalDetailPorts), source: this));
        ports.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, new Binding(nameof(LoadMoreOpticalTerminalPortsCommand), source: this));

        var refresh = new RefreshView { Content = ports };
        refresh.SetBinding(RefreshView.IsRefreshingProperty, new Binding(nameof(IsPortRefreshing), source: this));
        refresh.SetBinding(RefreshView.CommandProperty, new Binding(nameof(ReloadOpticalTerminalPortsCommand), source: this));

        var loading = new ActivityIndicator { IsRunning = true };
        loading.SetBinding(IsVisibleProperty, new Binding(nameof(DisplayLoading), source: this));

        Content = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) },
            Children = { selectAllRow, refresh, loading }
        };
        Grid.SetRow(refresh, 1);
        Grid.SetRow(loading, 2);
    }

    private View CreatePortItem()
    {
        var check = new CheckBox();
        check.SetBinding(CheckBox.IsCheckedProperty, nameof(SelectableOpticalDevicePort.Checked));
        check.SetBinding(IsVisibleProperty, new Binding(nameof(InSelectionMode), source: this));

        var number = new Label { VerticalOptions = LayoutOptions.Center };
        number.SetBinding(Label.TextProperty, nameof(FmsOpticalDevicePort.PortNumber));
        var route = new Label { VerticalOptions = LayoutOptions.Center };
        route.SetBinding(Label.TextProperty, nameof(SelectableOpticalDevicePort.LinkedRoute));

        var item = new HorizontalStackLayout { Spacing = 12, Children = { check, number, route } };
        var tap = new TapGestureRecognizer();
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(GoToTestDetailCommand), source: this));
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        item.GestureRecognizers.Add(tap);
        return item;
    }
}
