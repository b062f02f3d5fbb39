using System;
using System.Threading.Tasks;
using Easy.MessageHub;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Ralsanex.Opm.Devices;
using System.IO;
using System.Threading;

namespace Ralsanex.Ppm.Devices.Communication
{
    internal class CommunicationAdapter : ICommunicationAdapter
    {
        private readonly IMessageHub _hub;
        /// <summary>
        /// Serialises all GATT operations on this adapter so that only one service lookup, read,
        /// write or notify toggle is in flight at a time. Each lock is taken and released per
        /// operation, so the steps of a multi-step transfer are not atomic as a whole.
        /// </summary>
        private readonly SemaphoreSlim _gattLock = new SemaphoreSlim(1, 1);

        public CommunicationAdapter(IMessageHub hub)
        {
            _hub = hub;
        }
        public virtual async Task<byte[]> GetValue(IPpmSession session, Guid svcId, Guid chrId)
        {
            return await GetValueInternal(session, svcId, chrId);
        }
        private async Task<byte[]> GetValueInternal(IPpmSession session, Guid svcId, Guid chrId)
        {
            var chr = await GetCharacteristic(session, svcId, chrId);

            if (!chr.CanRead)
            {
                throw new InvalidOperationException("Cannot read this characteristic.");
            }

            var result = await CharacteristicReadAsync(chr);
            // A null read result is reported as a read failure for this characteristic. An empty
            // array is returned as is.
            if (result == null)
            {
                throw new ReadFromCharacteristicException { CharacteristicId = chrId };
            }

            return result;
        }
        /// <summary>
        /// Resolves a characteristic under the GATT lock. A null session, device, service or
        /// characteristic each raises its own exception rather than returning null.
        /// </summary>
        private async Task<ICharacteristic> GetCharacteristic(IPpmSession session, Guid svcId, Guid chrId)
        {
            if (session == null)
            {
                throw new CommunicationException("There is no current session.");
            }

            // Assumes every IPpmSession passed in also implements IDeviceSession; any other
            // session type throws InvalidCastException here.
            var device = ((IDeviceSession)session).BleDevice;
            if (device == null)
            {
                throw new CommunicationException("There is no current device.");
            }

            await _gattLock.WaitAsync();
            try
            {
                var service = await device.GetServiceAsync(svcId);
                if (service == null)
                {
                    throw new MissingServiceException { ServiceId = svcId };
                }

                var chr = await service.GetCharacteristicAsync(chrId);
                if (chr == null)
                {
                    throw new MissingCharacteristicException { CharacteristicId = chrId };
                }
                return chr;
            }
            finally
            {
                _gattLock.Release();
            }
        }

        private async Task<byte[]> CharacteristicReadAsync(ICharacteristic chr)
        {
            await _gattLock.WaitAsync();
            try
            {
                return await chr.ReadAsync();
            }
            finally
            {
                _gattLock.Release();
            }
        }
        public virtual async Task<string> GetValueAsString(IPpmSession session, Guid svcId, Guid chrId)
        {
            var data = await GetValueInternal(session, svcId, chrId);

            // Decodes the raw bytes as UTF-8 with no trimming, so any trailing bytes sent by the
            // device remain in the string.
            return System.Text.Encoding.UTF8.GetString(data);
        }
        public virtual async Task SetValue(IPpmSession session, Guid svcId, Guid chrId, byte value)
        {
            await SetValueInternal(session, svcId, chrId, new byte[] { value });
        }
        private async Task SetValueInternal(IPpmSession session, Guid svcId, Guid chrId, byte[] value)
        {
            var chr = await GetCharacteristic(session, svcId, chrId);

            if (!chr.CanWrite)
            {
                throw new InvalidOperationException("Cannot write this characteristic.");
            }
            // WriteAsync reports failure through its bool result, which is turned into an
            // exception here so callers only see success or a throw.
            if (!await CharacteristicWriteAsync(chr, value))
            {
                throw new WriteToCharacteristicException { CharacteristicId = chrId };
            }
        }

        private async Task<bool> CharacteristicWriteAsync(ICharacteristic chr, byte[] value)
        {
            await _gattLock.WaitAsync();
            try
            {
                return await chr.WriteAsync(value);
            }
            finally
            {
                _gattLock.Release();
            }
        }

        public virtual async Task SetValue(IPpmSession session, Guid svcId, Guid chrId, byte[] value)
        {
            await SetValueInternal(session, svcId, chrId, value);
        }

        public virtual async Task SetValue(IPpmSession session, Guid svcId, Guid chrId, string value)
        {
            await SetValueInternal(session, svcId, chrId, System.Text.Encoding.UTF8.GetBytes(value));
        }

        public virtual async Task StartNotify(IPpmSession session, Guid svcId, Guid chrId)
        {
            var chr = await GetCharacteristic(session, svcId, chrId);

            if (!chr.CanUpdate)
            {
                throw new InvalidOperationException("Cannot get notifications from this characteristic.");
            }

            // Removing the handler before adding it keeps repeated StartNotify calls from
            // subscribing twice and publishing each notification more than once.
            chr.ValueUpdated -= OnCharacteristicValueUpdated;
            chr.ValueUpdated += OnCharacteristicValueUpdated;

            await _gattLock.WaitAsync();
            try
            {
                await chr.StartUpdatesAsync();
            }
            finally
            {
                _gattLock.Release();
            }
        }

        /// <summary>
        /// Publishes the characteristic's current Value on the message hub. Subscribers tell
        /// sources apart only by CharacteristicId.
        /// </summary>
        private void OnCharacteristicValueUpdated(object sender, CharacteristicUpdatedEventArgs e)
        {
            _hub.Publish(
                new CharacteristicNotified { CharacteristicId = e.Characteristic.Id, Data = e.Characteristic.Value });
        }

        public virtual async Task StopNotify(IPpmSession session, Guid svcId, Guid chrId)
        {
            var chr = await GetCharacteristic(session, svcId, chrId);

            // The handler is detached before updates are stopped, so notifications arriving during
            // the stop are no longer published.
            chr.ValueUpdated -= OnCharacteristicValueUpdated;

            await _gattLock.WaitAsync();
            try
            {
                await chr.StopUpdatesAsync();
            }
            finally
            {
                _gattLock.Release();
            }
        }

        /// <summary>
        /// Get raw data from a device, using an indirect approach 
        ///  The indirection consists of executing a command on the service, then reading the length of the data, and finally, 
        ///  calling repeatedly an "read" characteristic until the whole data is retrieved. This why it needs 4 guids. 
        /// </summary>
        /// <param name="session">The current sessions</param>
        /// <param name="svc">The service guid when then data to be retrieved is located</param>
        /// <param name="cmdCharacteristic">The command characteristic. Contains the command guid to be executed when the data is retrieved from the device</param>
        /// <param name="lengthCharacteristic">The length guid. Contains the length of the data to be retrieved</param>
        /// <param name="dataCharacteristic"> The data guid. Contains the serialized data itself, to be read repeatedly until all data is received </param>
        /// <param name="command"> The command the device will execute before providing the data to be retrieved. This command is sent to the device by writting on the "cmdCharacteristic"</param>
        public virtual async Task<DeviceCommandResult> GetBytesFromDevice(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic,
            byte command)
        {
            return await GetBytesFromDeviceInternal(session, svc, cmdCharacteristic, lengthCharacteristic, dataCharacteristic, new[] { command });
        }

        private async Task<DeviceCommandResult> GetBytesFromDeviceInternal(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic, byte[] command)
        {
            // Order matters: the command is written first so the device prepares the block. Only
            // then are the length and the data read.
            await SetValueInternal(session, svc, cmdCharacteristic, command);

            var lengthData = await GetValueInternal(session, svc, lengthCharacteristic);
            // The length value needs at least 5 bytes: a 4-byte Int32 length followed by a version
            // byte. Shorter replies are treated as a failed read.
            if (lengthData.Length < sizeof(int) + 1)
            {
                throw new ReadFromCharacteristicException { CharacteristicId = lengthCharacteristic };
            }

            // The length is decoded in machine byte order through BitConverter, the same order
            // SendBytesToDeviceInternal uses to encode it.
            var dataLength = BitConverter.ToInt32(lengthData, 0);
            var dataVersion = lengthData[4];
            if (dataLength < 0)
            {
                throw new ReadFromCharacteristicException { CharacteristicId = lengthCharacteristic };
            }

            using (var stream = new MemoryStream())
            {
                // Reads continue until at least dataLength bytes arrive. The last chunk is
                // appended whole, so the result can be longer than dataLength if the device
                // over-sends. A length of 0 skips the loop and returns an empty array.
                while (stream.Position < dataLength)
                {
                    var data = await GetValueInternal(session, svc, dataCharacteristic);
                    // An empty chunk ends the transfer with an error; otherwise the loop would
                    // never advance and would spin forever.
                    if (data.Length == 0)
                    {
                        throw new ReadFromCharacteristicException { CharacteristicId = dataCharacteristic };
                    }
                    stream.Write(data, 0, data.Length);
                }

                return new DeviceCommandResult(dataVersion, stream.ToArray());
            }
        }

        public virtual async Task<DeviceCommandResult> GetBytesFromDevice(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic,
            byte[] command)
        {
            return await GetBytesFromDeviceInternal(session, svc, cmdCharacteristic, lengthCharacteristic, dataCharacteristic, command);
        }

        /// <summary>
        /// Sends raw data to a device, using an indirect approach 
        ///  The indirection consists of executing a command on the service, then writing the length of the data, and finally, 
        ///  calling repeatedly an "write" characteristic until the whole data is sent. This why it needs 4 guids. 
        /// </summary>
        /// <param name="session">The current sessions</param>
        /// <param name="svc">The service guid when then data to be sent is located</param>
        /// <param name="cmdCharacteristic">The command characteristic. Contains the command guid to be executed when the data is sent to the device</param>
        /// <param name="lengthCharacteristic">The length guid. Contains the length of the data to be sent</param>
        /// <param name="dataCharacteristic"> The data guid. Contains the serialized data itself, to be written repeatedly until all data is sent </param>
        /// <param name="data">The data to be sent</param>
        /// <param name="command"> The command sent to the device before the length and the data. This command is sent to the device by writting on the "cmdCharacteristic"</param>
        public virtual async Task SendBytesToDevice(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic, byte command,
            byte[] data)
        {
            await SendBytesToDeviceInternal(session, svc, cmdCharacteristic, lengthCharacteristic, dataCharacteristic, command, data);
        }

        private async Task SendBytesToDeviceInternal(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic, byte command, byte[] data)
        {
            await SetValueInternal(session, svc, cmdCharacteristic, new[] { command });

            // The length value mirrors what GetBytesFromDeviceInternal expects: 4 bytes of Int32
            // length, then one version byte.
            byte[] lengthBytes = new byte[5];
            Buffer.BlockCopy(BitConverter.GetBytes(data.Length), 0, lengthBytes, 0, sizeof(int));
            lengthBytes[4] = 0; // data version

            await SetValueInternal(session, svc, lengthCharacteristic, lengthBytes);

            using (var stream = new MemoryStream(data))
            {
                // A do-while rather than a while, so an empty payload still sends one zero-length
                // write after the length.
                do
                {
                    // Each data write carries at most Mtu - 3 bytes, leaving room for the 3-byte
                    // ATT write header. With an MTU of 23, a 50-byte payload goes out as 20, 20
                    // and 10 bytes.
                    var buffer = (stream.Length - stream.Position > session.Mtu - 3)
                        ? new byte[session.Mtu - 3]
                        : new byte[stream.Length - stream.Position];

                    stream.Read(buffer, 0, buffer.Length);
                    await SetValueInternal(session, svc, dataCharacteristic, buffer);
                } while (stream.Position < stream.Length);
            }
        }
    }

    /// <summary>
    /// Holds the version byte read from the length characteristic together with the assembled data
    /// block.
    /// </summary>
    internal class DeviceCommandResult
    {
        public DeviceCommandResult(byte version, byte[] data)
        {
            Version = version;
            Data = data;
        }

        public byte Version { get; }
        public byte[] Data { get; }
    }
}
