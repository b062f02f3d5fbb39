/*
 * Builds the page's XAML controls, then binds them to the view model it is given.
 */
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class TerminalPortSelectionPage : ContentPage
{
	public TerminalPortSelectionPage(TerminalPortSelectionViewModel vm)
	{
		InitializeComponent();

		BindingContext = vm;
	}
}
