/*
 * Sets up the optical routes screen with an injected view model, keeps iOS content inside the safe
 * area, and closes the keyboard when a search is submitted.
 */
using Ralsanex.CalvaVel.App.ViewModels;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class OpticalRoutesPage : ContentPage
{
	private readonly OpticalRoutesViewModel _viewModel;
	public OpticalRoutesPage(OpticalRoutesViewModel vm)
	{
		InitializeComponent();
		BindingContext = _viewModel = vm;
		On<iOS>().SetUseSafeArea(true);
	}

	private async void OpticalRouteSearchBar_SearchButtonPressed(object sender, EventArgs e)
	{
		// Hides the keyboard only when it is showing, so pressing search with it closed does
		// nothing.
		if (OpticalRouteSearchBar.IsSoftInputShowing())
			await OpticalRouteSearchBar.HideSoftInputAsync(CancellationToken.None);
	}
}
