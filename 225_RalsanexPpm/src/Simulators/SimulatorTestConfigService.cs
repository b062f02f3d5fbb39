/*
 * Simulates the device's test configuration service in memory. A static list of configurations,
 * loaded once from an embedded resource, is shared by all instances together with the current id
 * and the stats. For a write, the client first writes a command, then a length that allocates a
 * buffer, then data chunks until the byte count matches the length. At that point the command byte
 * decides whether to add, delete or wipe. For a read, reading the length with GET_AT_INDEX
 * serializes the configuration named by command byte 1 and resets the cursor. Data reads then
 * return that buffer in chunks of up to 185 bytes. Stats are recomputed after each change to the
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Opm.Simulators;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.Services;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Ralsanex.Ppm.TestConfigurations.Services;

using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Ppm.Simulators
{
    // ReSharper disable once InconsistentNaming
    internal class SimulatorTestConfigService : SimulatorService, IService
    {
        /// <summary>
        /// A value of -1 means no read is prepared; OnReadData returns null until OnReadLength sets
        /// it to 0.
        /// </summary>
        private int _cursor = -1;
        private int _writeLength = -1;
        /// <summary>
        /// A value of -1 means no write length has been received yet.
        /// </summary>
        private int _totalBytesReceived = -1;

        /// <summary>
        /// Static, so the configurations, current id and stats are shared by all simulator
        /// instances and persist across them.
        /// </summary>
        private static Guid _currentTestConfigId;
        private static readonly List<PpmTestConfigDataModel> _testConfigs;
        private static TestConfigStats _testConfigStats;

        /// <summary>
        /// Capacity used to compute the number of available slots.
        /// </summary>
        private const int MAX_TEST_CONFIG_COUNT = 4;

        private readonly IPpmBinarySerializer _serializer;

        private byte[] _preparedData;
        private byte[] _receivedBuffer;

        /// <summary>
        /// First throws if the current id is no longer in the list, for example after a wipeout or
        /// a delete of that id.
        /// </summary>
        public static PpmTestConfigDataModel CurrentTestConfig =>
            _testConfigs.First(x => x.Id == _currentTestConfigId);

        static SimulatorTestConfigService()
        {
            _testConfigs = new List<PpmTestConfigDataModel>();
            _testConfigStats = new TestConfigStats();
            var converter = new PpmTestConfigConverter();

            using (var resource = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream("Ralsanex.Ppm.Resources.PpmTestConfigs.ppmc"))
            using (var ms = new MemoryStream())
            {
                resource.CopyTo(ms);
                foreach (var ppmTestConfig in converter.ConvertToPpmTestConfigs(ms.ToArray()))
                    _testConfigs.Add(ppmTestConfig);
            }

            // The first configuration loaded from the resource becomes the current one; First
            // throws if the resource held none.
            _currentTestConfigId = _testConfigs.First().Id;

            UpdateStats();
        }

        public SimulatorTestConfigService(SimulatorDevice sim, IPpmBinarySerializer serializer) : base(sim)
        {
            _serializer = serializer;
        }

        public Guid Id => PpmGattServices.PPM_TEST_CONFIG_SERVICE;

        public string Name => "Test Configuration Service";

        protected override void Init()
        {
            _chars.Add(new SimulatorCharacteristic(PpmGattCharacteristics.TESTCONFIG_COMMAND, "UUID1", "Test Configuration Command",
                canWrite: true, writeCallback: OnWriteCommand, service: this));
            _chars.Add(new SimulatorCharacteristic(PpmGattCharacteristics.TESTCONFIG_LENGTH, "UUID2", "Test Configuration Length",
                canRead: true, canWrite: true, readCallback: OnReadLength, writeCallback: OnWriteLength, service: this));
            _chars.Add(new SimulatorCharacteristic(PpmGattCharacteristics.TESTCONFIG_DATA, "UUID3", "Test Configuration Data",
                canRead: true, canWrite: true, readCallback: OnReadData, writeCallback: OnWriteData, service: this));
            // Starts with the current id as its value; later reads go through OnReadCurrent.
            _chars.Add(new SimulatorCharacteristic(PpmGattCharacteristics.CURRENT_ID, "UUID4", "Test Configuration Curent ID",
                value: _currentTestConfigId.ToByteArray(), canRead: true, canWrite: true,
                readCallback: OnReadCurrent, writeCallback: OnWriteCurrent, service: this));
            _chars.Add(new SimulatorCharacteristic(PpmGattCharacteristics.TESTCONFIG_STATS, "UUID5", "Test Configuration Stats",
                canRead: true, canUpdate: false, readCallback: OnReadStats, service: this));
        }
        
        private void OnWriteCommand(byte[] data)
        {
            // Any command write resets the transfer state; GetCommand later reads the command from
            // this characteristic's Value.
            _preparedData = null;
            _cursor = -1;
            _writeLength = -1;
            _totalBytesReceived = -1;
        }

        private void OnWriteLength(byte[] data)
        {
            // The first 4 bytes are read as an Int32 in machine byte order, and a buffer of
            // exactly that size is allocated.
            _writeLength = BitConverter.ToInt32(data, 0);
            _totalBytesReceived = 0;
            _receivedBuffer = new byte[_writeLength];
        }

        private void OnWriteData(byte[] data)
        {
            // Each chunk is appended at the current received offset.
            Buffer.BlockCopy(data, 0, _receivedBuffer, _totalBytesReceived, data.Length);
            _totalBytesReceived += data.Length;

            // Example: with a length of 200, chunks of 185 and 15 bytes complete the buffer, and
            // the command runs after the second chunk.
            if (_totalBytesReceived == _writeLength)
            {
                if (GetCommand() == PpmTestConfigService.TestConfigLECommand.ADD)
                {
                    var testConfig = _serializer.Deserialize<PpmTestConfigDataModel>(_receivedBuffer);
                    _testConfigs.Add(testConfig);
                    UpdateStats();
                }
                else if (GetCommand() == PpmTestConfigService.TestConfigLECommand.DELETE_BY_ID)
                {
                    var id = _serializer.Deserialize<Guid>(_receivedBuffer);
                    // The number removed is added to TestConfigToDelete. Example: with 3
                    // configurations, deleting 1 gives 2 active, 1 to delete, next index 3, and 4
                    // - 2 - 1 = 1 free slot.
                    UpdateStats(_testConfigs.RemoveAll(x => x.Id == id));
                }
                else if (GetCommand() == PpmTestConfigService.TestConfigLECommand.WIPEOUT)
                {
                    // Wipeout clears pending deletions before the list, so all four slots become
                    // free.
                    _testConfigStats.TestConfigToDelete = 0;
                    _testConfigs.Clear();
                    UpdateStats();
                }
            }
            else if (_totalBytesReceived > _writeLength)
                throw new Exception();
        }

        private void OnWriteCurrent(byte[] data)
        {
            // The id is stored without checking that a configuration with it exists.
            _currentTestConfigId = _serializer.Deserialize<Guid>(data);
        }

        private byte[] OnReadStats()
        {
            return _serializer.Serialize(_testConfigStats);
        }

        private byte[] OnReadLength()
        {
            if (GetCommand() == PpmTestConfigService.TestConfigLECommand.GET_AT_INDEX)
            {
                // The index comes from byte 1 of the command; an index past the end of the list
                // throws.
                var index = GetCommandByteAtIndex(1);

                using (var ms = new MemoryStream())
                {
                    _serializer.Serialize(_testConfigs[index], 0, ms);
                    _preparedData = ms.ToArray();
                }
            }
            else
            {
                // Unkown command, don't fail here but return no data
                _preparedData = new byte[0];
            }

            // The reply is 5 bytes: the prepared length, then a status byte.
            var data = new byte[5];
            // Length is 4 bytes
            Buffer.BlockCopy(BitConverter.GetBytes(_preparedData.Length), 0, data, 0, 4);
            // Request Status is 1 byte
            data[4] = 0x00;

            _cursor = 0;

            return data;
        }

        private byte[] OnReadData()
        {
            if (_cursor >= 0)
            {
                byte[] data;
                // Example: 400 prepared bytes come back as 185, 185 and 30; further reads return
                // empty arrays while the cursor stays at the end.
                if (_preparedData.Length - _cursor > 185)
                    data = new byte[185];
                else
                    data = new byte[_preparedData.Length - _cursor];

                Buffer.BlockCopy(_preparedData, _cursor, data, 0, data.Length);

                _cursor += data.Length;

                return data;
            }

            return null;
        }

        private byte[] OnReadCurrent()
        {
            return _currentTestConfigId.ToByteArray();
        }

        private PpmTestConfigService.TestConfigLECommand GetCommand()
        {
            return (PpmTestConfigService.TestConfigLECommand)
                _chars.First(x => x.Id == PpmGattCharacteristics.TESTCONFIG_COMMAND).Value[0];
        }

        private byte GetCommandByteAtIndex(int index)
        {
            return
                _chars.First(x => x.Id == PpmGattCharacteristics.TESTCONFIG_COMMAND).Value[index];
        }

        private static void UpdateStats(int deletedToAdd = 0)
        {
            // The ushort casts wrap on overflow; for example, adding a fifth configuration gives 4
            // - 5 - 0 = -1 available slots, stored as 65535.
            _testConfigStats.TestConfigToDelete += (ushort)deletedToAdd;
            _testConfigStats.ActiveTestConfigCount = (ushort)_testConfigs.Count;
            // The first index is fixed at 0, and the next index counts pending deletions as
            // occupied slots.
            _testConfigStats.FirstTestConfigIndex = 0x0000;
            _testConfigStats.NextTestConfigIndex = (ushort)(_testConfigs.Count + _testConfigStats.TestConfigToDelete);
            _testConfigStats.TestConfigAvailableSlots =
                (ushort)(MAX_TEST_CONFIG_COUNT - _testConfigs.Count - _testConfigStats.TestConfigToDelete);
        }
    }
}
