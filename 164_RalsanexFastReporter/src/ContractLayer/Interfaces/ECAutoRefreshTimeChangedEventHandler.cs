/*
 * Signature of handlers notified when the EC auto refresh time changes.
 */
namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public delegate void ECAutoRefreshTimeChangedEventHandler(object sender, ECAutoRefreshTimeChangedEventArgs e);
}
