/*
 * Binds the wavelength configuration screen to its injected view model, runs the view model's
 * start-test command whenever the page appears and the command allows it, and copies checkbox
 * selections into the view model's wavelength collection.
 */
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class WavelengthConfigurationPage : ContentPage
{
    private readonly WavelenghtConfigurationViewModel _viewModel;

    public WavelengthConfigurationPage(WavelenghtConfigurationViewModel vm)
    {
        InitializeComponent();

        BindingContext = _viewModel = vm;

        On<iOS>().SetUseSafeArea(true);
    }

    protected override void OnAppearing()
    {
        // The CanExecute check makes the page do nothing on appearing while the command cannot
        // run.
        if (_viewModel.StartTestCommand.CanExecute(null))
        {
            _viewModel.StartTestCommand.Execute(null);
        }

        base.OnAppearing();
    }

    private void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        var checkBox = (CheckBox)sender;
        // Throws InvalidCastException if the checkbox's binding context is not a Wavelength.
        var wavelenght = (Models.HardwareInfo.Wavelength)checkBox.BindingContext;

        foreach (var item in _viewModel.WavelengthsCollection)
        {
            // Matches by DisplayName, so every item sharing that name takes the new selection.
            if (item.DisplayName == wavelenght.DisplayName)
            {
                item.IsSelected = wavelenght.IsSelected;
            }
        }
    }
}
