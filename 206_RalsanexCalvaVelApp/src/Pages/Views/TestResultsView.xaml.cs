/*
 * Code-behind for the results view. Its two init buttons ask the OTDR and OPM design views' view
 * models to refresh their classification state, queued through the dispatcher.
 */
using Ralsanex.CalvaVel.App.Pages.Views.DesignViews;
using Ralsanex.CalvaVel.App.Utility.Extension;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class TestResultsView : ContentView
{
	public TestResultsView()
	{
		InitializeComponent();
	}

	// Force binding updates for ClassificationState
	private void OnLeftInitButtonClicked(object sender, EventArgs e)
	{
		// Null-conditionals make the refresh a silent no-op when the named element or its
		// ViewModel is not yet set.
		this.Dispatcher.Dispatch(() =>
		{
			Debug.WriteLine($"On left init clicked");
			OTDRResultDesign?.ViewModel?.RefreshClassificationState();
		});
	}

	private void OnRightInitButtonClicked(object sender, EventArgs e)
	{
		this.Dispatcher.Dispatch(() =>
		{
			Debug.WriteLine($"On right init clicked ");
			OPMResultDesign?.ViewModel?.RefreshClassificationState();
		});
	}

	private void OnHomeButtonClicked(object sender, EventArgs e)
	{

	}
}
