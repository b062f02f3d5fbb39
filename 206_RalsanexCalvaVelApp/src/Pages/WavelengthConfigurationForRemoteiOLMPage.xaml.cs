/*
 * A MAUI page binds to an injected wavelength view model, runs its start-test command each time it
 * appears, and keeps exactly one tapped list item flagged as selected.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class WavelengthConfigurationForRemoteiOLMPage : ContentPage
{
    private readonly WavelenghtConfigurationViewModel _viewModel;

    public WavelengthConfigurationForRemoteiOLMPage(WavelenghtConfigurationViewModel vm)
    {
        InitializeComponent();

        BindingContext = _viewModel = vm;
        On<iOS>().SetUseSafeArea(true);
    }
    
    protected override void OnAppearing()
    {
        // The command runs only when it reports it can execute, and runs before the base appearing
        // logic.
        if (this._viewModel.StartTestCommand.CanExecute(null))
        {
            this._viewModel.StartTestCommand.Execute(null);
        }
        base.OnAppearing();
    }

    private void WavelenghtConfigListView_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        // Every item's flag is cleared first so that only the tapped one ends up selected.
        foreach (Wavelength item in WavelenghtConfigListView.ItemsSource)
        {
            item.IsSelected = false;
        }
        // The view model's selection is set before the tapped item is flagged.
        _viewModel.SelectedItem = (Wavelength)e.Item;
        _viewModel.SelectedItem.IsSelected = true;
    }
}
