/*
 * Simulates the device's settings GATT service. Module settings, network settings and the
 * calibration date live in static fields shared by every instance, and they are given defaults
 * when the type is first used. Reads serialize the current values, and writes replace whole
 * objects with the deserialized data. The measurement simulator reads ModuleSettings directly to
 * choose the upstream signal of new measurements.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Ralsanex.Common.Conversion;
using Ralsanex.Opm.Settings;
using Ralsanex.Opm.Simulators;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.Services;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Ppm.Simulators
{
	internal class SimulatorSettingsService : SimulatorService, IService
	{
		public static ModuleSettings ModuleSettings;
		public static NetworkSettings NetworkSettings;
		public static DateTimeOffset CalibrationDate;

		private IPpmBinarySerializer _serializer;

		/// <summary>
		/// Defaults are a shutoff delay of 5, beep enabled, burst upstream signal and phone id -1.
		/// Local time and offset are taken at initialization. The calibration date is fixed at the
		/// moment the type initializes and stays the same for the whole process.
		/// </summary>
		static SimulatorSettingsService()
		{
			ModuleSettings = new ModuleSettings
			{
				AutoShutoffDelay = 5,
				BeepIsEnabled = true,
				UpstreamSignalIsCw = false
			};
			NetworkSettings = new NetworkSettings
			{
				LocalTime = DateTime.Now,
				LocalTimeOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow),
				PhoneId = -1
			};
			CalibrationDate = DateTimeOffset.Now;
		}

		public SimulatorSettingsService(SimulatorDevice sim, IPpmBinarySerializer serializer) : base(sim)
		{
			_serializer = serializer;
		}

		public Guid Id => PpmGattServices.PPM_SETTINGS_SERVICE;
		public string Name => "Settings Service";

		protected override void Init()
		{
			_chars.Add(new SimulatorCharacteristic(id: PpmGattCharacteristics.MODULE_SETTINGS, uuid: "UUID1", name: "Module Settings", data: null, canRead: true, canWrite: true, isPulsing: false, service: this, onRead: OnReadModuleSettings, onWrite: OnWriteModuleSettings));
			_chars.Add(new SimulatorCharacteristic(id: PpmGattCharacteristics.NETWORK_SETTINGS, uuid: "UUID2", name: "Network Settings", data: null, canRead: true, canWrite: true, isPulsing: false, service: this, onRead: OnReadNetworkSettings, onWrite: OnWriteNetworkSettings));
			_chars.Add(new SimulatorCharacteristic(id: PpmGattCharacteristics.OFFSET_NULLING, uuid: "UUID3", name: "Offset Nulling", data: new byte[] {0x00}, canRead: true, canWrite: true, isPulsing: false, service: this, onRead: null, onWrite: OnWriteOffsetNulling));
			_chars.Add(new SimulatorCharacteristic(id: PpmGattCharacteristics.CALIBRATION_DATE, uuid: "UUID4", name: "Calibration Date", data: new byte[] { 0x00 }, canRead: true, canWrite: true, isPulsing: false, service: this, onRead: OnReadCalibrationDate, onWrite: null));
		}

		private byte[] OnReadModuleSettings()
		{
			return _serializer.Serialize(ModuleSettings);
		}
		private void OnWriteModuleSettings(byte[] data)
		{
			ModuleSettings = _serializer.Deserialize<ModuleSettings>(data);
		}

		/// <summary>
		/// LocalTime is refreshed on every read so the reported clock advances, while the other
		/// fields keep their last written values.
		/// </summary>
		private byte[] OnReadNetworkSettings()
		{
			NetworkSettings.LocalTime = DateTime.Now;
			return _serializer.Serialize(NetworkSettings);
		}
		private void OnWriteNetworkSettings(byte[] data)
		{
			NetworkSettings = _serializer.Deserialize<NetworkSettings>(data);
		}

		/// <summary>
		/// Writing 1 schedules a continuation that sets this characteristic's value back to a
		/// single zero byte after 4 seconds; other values are ignored.
		/// </summary>
		private void OnWriteOffsetNulling(byte[] data)
		{
			if (data[0] == 1)
			{
				Task.Delay(4000).ContinueWith(t => _chars.First(x => x.Id == PpmGattCharacteristics.OFFSET_NULLING).Value = new byte[] { 0x00 });
			}
		}

		/// <summary>
		/// Returns the BitConverter bytes of the calibration date's local time after ToUnixTime.
		/// This characteristic has no write handler.
		/// </summary>
		private byte[] OnReadCalibrationDate()
		{
			return BitConverter.GetBytes(CalibrationDate.LocalDateTime.ToUnixTime());
		}
	}
}
