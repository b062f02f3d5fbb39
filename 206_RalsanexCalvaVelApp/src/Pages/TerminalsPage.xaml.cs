using Ralsanex.CalvaVel.App.ViewModels;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class TerminalsPage : ContentPage
{
	private readonly OpticalTerminalsViewModel _viewModel;

    /// <summary>
    /// Constructor for the <see cref="TerminalsPage"/> class.
    /// </summary>
    /// <param name="vm">The page's ViewModel from dependency injection.</param>
    public TerminalsPage(OpticalTerminalsViewModel vm)
    {
        InitializeComponent();

        // Every XAML binding, including the search and list commands, resolves against this same
        // view model.
        this.BindingContext = this._viewModel = vm;

        // On iOS, keeps the top and bottom rows clear of the notch and home indicator.
        this.On<iOS>().SetUseSafeArea(true);
    }

    /// <summary>
    /// Handles the page's OnAppearing method.
    /// </summary>
    protected override void OnAppearing() => base.OnAppearing();

    /// <summary>
    /// Handles the search bar's SearchButtonPressed event by hiding the soft keyboard.
    /// </summary>
    private async void OpticalTerminalSearchBar_SearchButtonPressed(object sender, EventArgs e)
    {
        // SearchCommand does the search; this only dismisses a showing keyboard.
        if (OpticalTerminalSearchBar.IsSoftInputShowing())
        {
            await OpticalTerminalSearchBar.HideSoftInputAsync(CancellationToken.None);
        }
    }
}
