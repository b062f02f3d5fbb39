/*
 * Delegate signature for handlers taking a sender and SelectedEventChangedArgs.
 */
namespace Ralsanex.FastReporter.OtdrPlug
{
	internal delegate void SelectedEventChangedEventHandler(object sender, SelectedEventChangedArgs e);
}
