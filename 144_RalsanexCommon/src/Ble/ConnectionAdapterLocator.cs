/*
 * Hands out one connection adapter that is built lazily on the first call to Locate from the
 * message hub and the Bluetooth adapter supplied by the injected locator.
 */
using Easy.MessageHub;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Common.Ble
{
    public class ConnectionAdapterLocator : IConnectionAdapterLocator
    {
        private readonly IMessageHub _messageHub;
        private readonly IAdapterLocator _adapterLocator;
        private IConnectionAdapter _connectionAdapter;

        public ConnectionAdapterLocator(IMessageHub messageHub, IAdapterLocator adapterLocator)
        {
            _messageHub = messageHub;
            _adapterLocator = adapterLocator;
        }

        /// <summary>
        /// The Bluetooth adapter is fetched only when the first instance is built; later calls
        /// return that cached instance unchanged.
        /// </summary>
        public IConnectionAdapter Locate()
            => this._connectionAdapter ?? (this._connectionAdapter = new ConnectionAdapter(this._messageHub, this._adapterLocator.Locate()));
    }
}
