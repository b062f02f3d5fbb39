/*
 * Delegate signature for handlers taking a sender and MainMeasurementChangedEventArgs.
 */
namespace Ralsanex.FastReporter.OtdrPlug
{
	internal delegate void MainMeasurementChangedEventHandler(object sender, MainMeasurementChangedEventArgs e);
}
