/*
 * Signature of handlers notified when EC auto refresh is switched on or off.
 */
namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public delegate void ECAutoRefreshEnableChangedEventHandler(object sender,ECAutoRefreshEnableChangedEventArgs e);
}
