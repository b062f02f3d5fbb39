/*
 * Builds the XAML-defined layout, then binds it to a feeder calibration view model obtained from
 * the service helper.
 */
namespace Ralsanex.CalvaVel.App.Pages.Views;

using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.ViewModels;
using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public partial class FeederCalibrationStateView : ContentView
{
	public FeederCalibrationStateView()
	{
		this.InitializeComponent();
		// Set after InitializeComponent, so the bindings declared in XAML resolve against this
		// view model.
		this.BindingContext = ServiceHelper.GetService<FeederCalibrationViewModel>();
	}
}
