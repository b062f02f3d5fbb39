/*
 * Collects notification bytes from a BLE characteristic into a bounded buffer and tries to parse a
 * response after every chunk, raising ResponseReceived when one parses. Start subscribes to
 * ValueUpdated and enables notifications, and Stop undoes both and empties the buffer. The two
 * flags keep either step from running twice.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ralsanex.Mpc.Instruments.Exceptions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Ralsanex.Mpc.Instruments.Extensions;

namespace Ralsanex.Mpc.Instruments.Ble
{
    class Receiver : IDisposable
    {
        /// <summary>
        /// Upper bound in bytes for one pending response. A chunk that would push the buffer past
        /// it first discards what was buffered.
        /// </summary>
        private const int BufferSize = 20;
        public event EventHandler<ResponseEventArgs> ResponseReceived;

        private readonly List<byte> _buffer = new List<byte>(BufferSize);
        private bool _disposed;
        private volatile bool _handling;
        private volatile bool _updating;
        private readonly ICharacteristic _input;

        public Receiver(ICharacteristic input)
        {
            _input = input;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual async void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    await Stop();
                }
                _disposed = true;
            }
        }

        public async Task Start()
        {
            try
            {
                if (!_handling)
                {
                    _input.ValueUpdated += OnValueUpdated;
                    _handling = true;
                }
                // If StartUpdatesAsync throws, the exception is swallowed and _updating stays
                // false, so a later Start tries again.
                if (!_updating)
                {
                    await _input.StartUpdatesAsync();
                    _updating = true;
                }
            }
            catch (Exception)
            {
            }
        }

        public async Task Stop()
        {
            try
            {
                lock (_buffer)
                {
                    _buffer.Clear();
                }
                if (_handling)
                {
                    _input.ValueUpdated -= OnValueUpdated;
                    _handling = false;
                }
                if (_updating)
                {
                    await _input.StopUpdatesAsync();
                }
            }
            catch (Exception)
            {
            }
            // Cleared even when StopUpdatesAsync threw, so the next Start always requests updates
            // again.
            _updating = false;
        }

        public async Task Restart()
        {
            await Stop();
            await Start();
        }

        private void ProcessIncomingBytes(byte[] value)
        {
            // Example: with 15 bytes waiting and an 8-byte chunk arriving, 23 exceeds 20, so the
            // 15 are dropped and only the 8 new bytes are parsed.
            if (_buffer.Count + value.Length > BufferSize)
                _buffer.Clear();
            
            _buffer.AddRange(value);

            try
            {
                var response = BleResponseParser.Parse(_buffer.ToArray());
                _buffer.Clear();
                ResponseReceived.Raise(this, new ResponseEventArgs(response));
            }
            catch (ResponseException e)
            {
                // Other ResponseException types keep the bytes, so the next chunk is appended and
                // parsed together with them. An invalid response discards everything, and
                // non-ResponseException errors propagate out of the handler.
                if (e is InvalidResponseException)
                    _buffer.Clear();
            }
        }

        private void OnValueUpdated(object sender, CharacteristicUpdatedEventArgs e)
        {
            var value = e.Characteristic.Value;
            if (value == null || value.Length == 0)
                return;

            lock (_buffer)
            {
                // The buffer lock keeps concurrent notifications and Stop's Clear from
                // interleaving. ResponseReceived handlers run while this lock is held.
                ProcessIncomingBytes(value);
            }
        }

        private static readonly Guid ClientCharacteristicConfigurationDescriptorId = Guid.Parse("00002902-0000-1000-8000-00805f9b34fb");
    }
}
