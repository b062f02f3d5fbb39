/*
 * Code-behind for a MAUI page that binds the injected view model and hides the soft keyboard when
 * the search bar submits.
 */
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class LinkRouteToOpticalTerminalPage : ContentPage
{
	public LinkRouteToOpticalTerminalPage(LinkRouteToOpticalTerminalViewModel vm)
	{
		InitializeComponent();
		// Set after InitializeComponent has created the XAML elements, so their bindings resolve
		// against this view model.
		BindingContext = vm;
	}

    private async void OpticalTerminalSearchBar_SearchButtonPressed(object sender, EventArgs e)
    {
		// Close software keyboard when user presses Enter in search bar
		if (OpticalTerminalSearchBar.IsSoftInputShowing())
			await OpticalTerminalSearchBar.HideSoftInputAsync(CancellationToken.None);
    }
}
