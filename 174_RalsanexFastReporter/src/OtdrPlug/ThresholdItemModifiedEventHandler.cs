/*
 * Handler signature taking the sender and the threshold-item-modified event arguments.
 */
namespace Ralsanex.FastReporter.OtdrPlug
{
    public delegate void ThresholdItemModifiedEventHandler(object sender, ThresholdItemModifiedEventArgs e);
}
