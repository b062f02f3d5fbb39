/*
 * Sends requests over BLE by writing each request's BleSerialize bytes to the characteristic given
 * at construction, and returns the write task so the caller can await it or cancel it with the
 * token.
 */
using System.Threading;
using System.Threading.Tasks;

using Plugin.BLE.Abstractions.Contracts;


namespace Ralsanex.Mpc.Instruments.Ble
{
    internal class Transmitter
    {
        #region private fields
        private readonly ICharacteristic _output;
        private SemaphoreSlim _sync = new SemaphoreSlim(1, 1);
        #endregion

        #region constructor

        public Transmitter(ICharacteristic output)
        {
            _output = output;
        }
        #endregion
        #region public methods

        public Task TransmitAsync(IRequest request, CancellationToken cancellationToken)
        {
            return _output.WriteAsync(request.BleSerialize(), cancellationToken);
        }
        #endregion
    }


 }
