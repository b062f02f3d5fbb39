/*
 * Wraps one BLE characteristic in a send/receive pair: a Transmitter writes requests to it, and a
 * Receiver listens for its notifications. Each response the receiver parses is raised again as
 * this service's ResponseReceived. Start must run before responses can arrive, because it
 * subscribes the receiver and enables notifications. Dispose unhooks and disposes the receiver.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Ralsanex.Common.Ble;
using Ralsanex.Mpc.Instruments.Extensions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;

namespace Ralsanex.Mpc.Instruments.Ble
{
    class BleCommunicationService : ICommunicationService, IDisposable
    {
        public event EventHandler<ResponseEventArgs> ResponseReceived;

        private readonly Transmitter _transmitter;
        private readonly Receiver _receiver;
        private bool _disposed;

        /// <summary>
        /// Both halves share the same characteristic, and the receiver's event is hooked here, so
        /// any response it raises from then on is forwarded.
        /// </summary>
        public BleCommunicationService(ICharacteristic channel)
        {
            _transmitter = new Transmitter(channel);
            _receiver = new Receiver(channel);
            _receiver.ResponseReceived += OnReceiverResponseReceived;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Unhooking before disposing keeps the receiver from calling back into this
                    // object after disposal.
                    _receiver.ResponseReceived -= OnReceiverResponseReceived;
                    _receiver.Dispose();
                }
                _disposed = true;
            }
        }

        public async Task Start()
        {
            await _receiver.Start();
        }

        #region ICommunicationService

        public async Task TransmitAsync(IRequest request, CancellationToken cancellationToken)
        {
            try
            {
                await _transmitter.TransmitAsync(request, cancellationToken);
            }
            catch (CharacteristicReadException ex)
            {
                // A failed characteristic read is reported to callers as a lost device.
                throw new DisconnectedDeviceException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                // Only an exception of exactly the base Exception type is mapped. Subclasses fail
                // this check and are rethrown unchanged with their stack trace.
                if (ex.GetType() == typeof(Exception))
                    throw new DisconnectedDeviceException(ex.Message, ex);
                throw;
            }
        }

        public Task Restart()
        {
            return _receiver.Restart();
        }
        #endregion ICommunicationService

        private void OnReceiverResponseReceived(object sender, ResponseEventArgs e)
        {
            ResponseReceived.Raise(this, e);
        }
    }
}
