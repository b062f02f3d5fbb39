/*
 * Code-behind for a MAUI content view whose XAML layout is compiled ahead of time.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RouteBuildAndAdHocView : ContentView
{
	public RouteBuildAndAdHocView()
	{
		// Loads the XAML-defined elements, so named children exist only after this call.
		InitializeComponent();
	}
}
