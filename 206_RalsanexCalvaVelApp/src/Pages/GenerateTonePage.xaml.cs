/*
 * Drives a progress bar for tone generation: a messenger message supplies the task's total time
 * and resets the bar, then each progression event from the view model animates the bar toward the
 * remaining fraction, and every appearance of the page triggers the wavelength command.
 */
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.ViewModels;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class GenerateTonePage : ContentPage
{
    private readonly GenerateToneViewModel _viewModel;
    private uint _generateToneTaskTime;
    public GenerateTonePage(GenerateToneViewModel vm, IMessenger messenger)
    {
        InitializeComponent();
        BindingContext = _viewModel = vm;

        On<iOS>().SetUseSafeArea(true);

        _viewModel.ProgressionChanged += OnProgressionChanged;

        messenger.Register<GenetareToneProgressMessage>(
            this,
            async (_, param) =>
            {
                _generateToneTaskTime = param.Value;
                styledProgressBar.Progress = 0d;
            });
    }

    private async void OnProgressionChanged(object? sender, int e)
    {
        // Remaining fraction; e.g. time 10000 and e 3 give 1 − 3000/10000 = 0.7.
        var val = 1.0 - e * 1000.0 / _generateToneTaskTime;
        // Animates linearly over 1000 ms.
        await styledProgressBar.ProgressTo(val, 1000, Easing.Linear);
    }

    protected override void OnAppearing()
    {
        // Runs only when the command allows it.
        if (_viewModel.GetWavelengthsCommand.CanExecute(null))
        {
            _viewModel.GetWavelengthsCommand.Execute(null);
        }
        base.OnAppearing();
    }
}
