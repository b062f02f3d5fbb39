/*
 * Loads the compiled XAML layout for feeder calibration, then binds it to a
 * FeederCalibrationViewModel fetched through ServiceHelper.
 */
using Ralsanex.CalvaVel.App.Services;
using Microsoft.Maui.Controls.Xaml;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FeederCalibrationView : ContentView
{
	public FeederCalibrationView()
	{
		InitializeComponent();
		BindingContext = ServiceHelper.GetService<ViewModels.FeederCalibrationViewModel>();
	}
}
