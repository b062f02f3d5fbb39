/*
 * Implements ICharacteristic entirely in memory. Reads return the read delegate's result when one
 * is given, otherwise the stored bytes; writes replace the stored bytes and then hand them to the
 * write delegate. StartUpdatesAsync runs the notify delegate on a thread-pool task with a fresh
 * cancellation token, and StopUpdatesAsync cancels that token and awaits the task, so the flag,
 * token and task stay in step only when start and stop alternate. The notify delegate receives
 * this characteristic, so it can publish values by assigning Value, which raises ValueUpdated.
 */
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsanex.Ppm.Simulators
{
    internal class SimulatorCharacteristic : ICharacteristic
    {
        private readonly Guid _id;
        private readonly string _uuid;
        private readonly string _name;
        /// <summary>
        /// Current bytes, returned by ReadAsync only when there is no read delegate, and replaced
        /// by WriteAsync and by the Value setter.
        /// </summary>
        private byte[] _value;
        private readonly bool _canRead;
        private readonly bool _canWrite;
        private readonly bool _canUpdate;
        private readonly IService _svc;
        /// <summary>
        /// When non-null, every ReadAsync calls this instead of returning _value, so a write shows
        /// up in later reads only if the delegate reflects it.
        /// </summary>
        private readonly Func<byte[]> _readDelegate;
        private readonly Action<byte[]> _writeDelegate;
        /// <summary>
        /// Runs until it returns on its own; the token it receives is the only stop signal
        /// StopNotifying sends.
        /// </summary>
        private readonly Action<CancellationToken, SimulatorCharacteristic> _notifyDelegate;
        private Task _notifyTask;
        private bool _isNotifying = false;
        private CancellationTokenSource _notifyingCts;

        public SimulatorCharacteristic(Guid id, string uuid, string name, string initialValue, bool canRead, bool canWrite, bool canUpdate, IService svc, Func<byte[]> readDelegate, Action<byte[]> writeDelegate, Action<CancellationToken, SimulatorCharacteristic> notifyDelegate)
            :this(id, uuid, name, Encoding.UTF8.GetBytes(initialValue), canRead, canWrite, canUpdate, svc, readDelegate, writeDelegate, notifyDelegate)
        { }

        public SimulatorCharacteristic(Guid id, string uuid, string name, byte[] initialValue, bool canRead, bool canWrite, bool canUpdate, IService svc, Func<byte[]> readDelegate, Action<byte[]> writeDelegate, Action<CancellationToken, SimulatorCharacteristic> notifyDelegate)
        {
            _id = id;
            _uuid = uuid;
            _name = name;
            _value = initialValue;
            _canRead = canRead;
            _canWrite = canWrite;
            _canUpdate = canUpdate;
            _svc = svc;
            _readDelegate = readDelegate;
            _writeDelegate = writeDelegate;
            _notifyDelegate = notifyDelegate;
        }

        /// <summary>
        /// Form used by the measurement and settings services: a pulsing characteristic notifies.
        /// </summary>
        public SimulatorCharacteristic(Guid id, string uuid, string name, byte[] data, bool canRead, bool canWrite, bool isPulsing, IService service, Func<byte[]> onRead, Action<byte[]> onWrite)
            : this(id, uuid, name, data, canRead, canWrite, isPulsing, service, onRead, onWrite, null)
        { }

        /// <summary>
        /// Form used by the test configuration service, naming only what differs from the defaults.
        /// </summary>
        public SimulatorCharacteristic(Guid id, string uuid, string name, byte[] value = null, bool canRead = false, bool canWrite = false, bool canUpdate = false, Func<byte[]> readCallback = null, Action<byte[]> writeCallback = null, IService service = null)
            : this(id, uuid, name, value, canRead, canWrite, canUpdate, service, readCallback, writeCallback, null)
        { }

        public Guid Id => _id;

        public string Uuid => _uuid;

        public string Name => _name;

        public byte[] Value
        {
            get => _value;
            set
            {
                this._value = value;
                // Raised after the field is stored, so handlers reading Value see the new bytes;
                // WriteAsync assigns the field directly and raises nothing.
                this.ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs(this));
            }
        }

        /// <summary>
        /// Decodes _value as UTF-8 on every call; a characteristic built with a null value throws
        /// here.
        /// </summary>
        public string StringValue => Encoding.UTF8.GetString(this._value);

        /// <summary>
        /// Reports all four flags whatever canRead, canWrite and canUpdate were given.
        /// </summary>
        public CharacteristicPropertyType Properties => CharacteristicPropertyType.Read | CharacteristicPropertyType.Write | CharacteristicPropertyType.Notify | CharacteristicPropertyType.Indicate;

        public CharacteristicWriteType WriteType { get; set; }

        public bool CanRead => _canRead;

        public bool CanWrite => _canWrite;

        public bool CanUpdate => _canUpdate;

        public IService Service => this._svc;

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        public Task<IDescriptor> GetDescriptorAsync(Guid id, CancellationToken cancellationToken = default) => Task.FromResult<IDescriptor>(null);

        public Task<IReadOnlyList<IDescriptor>> GetDescriptorsAsync(CancellationToken cancellationToken = default) => Task.FromResult<IReadOnlyList<IDescriptor>>(null);

        /// <summary>
        /// The delegate runs synchronously on the caller's thread, and the token is not observed.
        /// </summary>
        public Task<byte[]> ReadAsync(CancellationToken cancellationToken = default)
        {
            if (_readDelegate != null)
                return Task.FromResult<byte[]>(_readDelegate());

            return Task.FromResult<byte[]>(this._value);
        }

        public Task StartUpdatesAsync()
        {
            this.StartNotifying();
            return Task.CompletedTask;
        }

        private void StartNotifying()
        {
            if (_isNotifying)
                return;

            // Releases the source left by an earlier start and stop cycle, because StopNotifying
            // cancels it but does not dispose it.
            _notifyingCts?.Dispose();
            _notifyingCts = new CancellationTokenSource();

            // Set even when there is no notify delegate, so a later StopNotifying still resets it.
            _isNotifying = true;

            if (_notifyDelegate == null)
                return;
            _notifyTask = Task.Run(() =>
            {
                try
                {
                    _notifyDelegate(_notifyingCts.Token, this);
                }
                catch (Exception ex)
                {
                    // Any exception, cancellation included, is printed and swallowed, so the task
                    // completes normally and the await in StopNotifying does not throw.
                    Console.WriteLine(ex.Message);
                    return;
                }
            });

        }

        public Task StopUpdatesAsync() => this.StopNotifying();

        private async Task StopNotifying()
        {
            if (!_isNotifying)
                return;

            // The flag is cleared first, then the token is cancelled and the task awaited, so
            // StopUpdatesAsync completes only after the notify delegate has returned.
            _isNotifying = false;
            _notifyingCts?.Cancel();
            // wait for thread
            if (_notifyTask != null)
                await _notifyTask;
            _notifyTask = null;
        }

        public Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default)
        {
            // Stored before the write delegate runs, so the delegate sees the new bytes through
            // Value; CanWrite is not checked and the result is always true.
            this._value = data;
            this._writeDelegate?.Invoke(data);
            return Task.FromResult(true);
        }
    }
}
