/*
 * Declares the handler signature for events reporting a changed measurement selection.
 */
namespace Ralsanex.FastReporter.ContractLayer
{
	public delegate void SelectedMeasurementChangedEventHandler(object sender,
		SelectedMeasurementChangedEventArgs e);
}
