/*
 * Simulates the device's measurement GATT service over an in-memory store of measurements and one
 * reference, held in static fields shared by every instance. A client picks an operation by
 * writing the command characteristic, reads the length characteristic to have the payload
 * serialized, then pulls the payload through the data characteristic in chunks. Uploads run the
 * other way: the client writes the length first and then the data. Finishing a download marks
 * measurements as old, and the stats characteristic reports totals and new counts. Taking a
 * reference or a measurement snapshots the live-measurement simulator's current power readings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Simulators;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.Measurements.Services;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.Services;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Ppm.Simulators
{
	internal class SimulatorMeasurementService : SimulatorService, IService
	{
		/// <summary>
		/// Each of the two generated seed measurements is cloned this many times, so the store
		/// starts with 100 entries.
		/// </summary>
		private const int InitialOldMeasurementsCountMultiplier = 50;

		/// <summary>
		/// Last number used in measurement names; -1 means none yet, so pre-incrementing yields 0
		/// first.
		/// </summary>
		public static int CurrentMeasurementIndex { get; private set; } = -1;

		/// <summary>
		/// Stored measurements at positions below this count count as already downloaded; the rest
		/// are new.
		/// </summary>
		public static int OldMeasurementsCount { get; private set; }
		public static int MeasurementsCount => Measurements.Count;

		private static readonly List<PpmDeviceMeasurement> Measurements = new List<PpmDeviceMeasurement>();

		private static PpmDeviceMeasurement _reference;
		/// <summary>
		/// Returns the stored reference only while it belongs to the currently selected test
		/// configuration, so switching configuration hides it without discarding it.
		/// </summary>
		public static PpmDeviceMeasurement Reference
		{
			get { return _reference != null && _reference.TestConfig.Id == SimulatorTestConfigService.CurrentTestConfig.Id ? _reference : null; }
			private set { _reference = value; }
		}
		private static int CurrentReferenceIndex { get; set; } = -1;

		/// <summary>
		/// Seeds the store: 50 passes over 2 templates give names Auto-PPM00000 to Auto-PPM00099.
		/// Each timestamp is offset by its index in minutes from the first template, so index 3 is
		/// 3 minutes later. This leaves CurrentMeasurementIndex at 99 and OldMeasurementsCount at
		/// 100, so none start as new.
		/// </summary>
		static SimulatorMeasurementService()
		{
			var initialMeasurements = GenerateMeasurements();

			for (var j = 0; j < InitialOldMeasurementsCountMultiplier; j++)
			{
				foreach (var firstMeasurement in initialMeasurements)
				{
					var newMeasurement = firstMeasurement.Clone();
					CurrentMeasurementIndex++;
					newMeasurement.Name = $"Auto-PPM{CurrentMeasurementIndex:D5}";
					newMeasurement.Timestamp = initialMeasurements.First().Timestamp + TimeSpan.FromMinutes(CurrentMeasurementIndex);
					Measurements.Add(newMeasurement);
					OldMeasurementsCount++;
				}
			}
		}
		/// <summary>
		/// Builds two templates with fixed metadata, each with its own copy of the live power
		/// readings randomized between -3 and 3, and no reference readings.
		/// </summary>
		private static List<PpmDeviceMeasurement> GenerateMeasurements()
		{
			var firstMeasurement = new PpmDeviceMeasurement
			{
				Name = "Auto-PPM00000",
				Timestamp = DateTimeOffset.Parse("2018-02-08T20:13:27+00:00"),
				MeasurementType = MeasurementType.Power,
				JobId = Guid.Parse("3b2a00ee-f7d6-439a-ad2a-fcd07198ca74"),
				UpstreamStatus = UpstreamStatus.Enabled,
				UpstreamSignal = Signal.Burst,
				ReferenceIsEdited = false,
				TestConfig = LoadTestConfig(),
				PowerPonMeasurement = SimulatorLiveMeasurementService.PowerPonMeasurement.CopyAndRandomize(min: -3, max: 3),
				ReferencePonMeasurement = null
			};
			var secondMeasurement = new PpmDeviceMeasurement
			{
				Name = "Auto-PPM00001",
				Timestamp = DateTimeOffset.Parse("2018-02-08T20:13:30+00:00"),
				MeasurementType = MeasurementType.Power,
				JobId = Guid.Parse("3b2a00ee-f7d6-439a-ad2a-fcd07198ca74"),
				UpstreamStatus = UpstreamStatus.Enabled,
				UpstreamSignal = Signal.Burst,
				ReferenceIsEdited = false,
				TestConfig = LoadTestConfig(),
				PowerPonMeasurement = SimulatorLiveMeasurementService.PowerPonMeasurement.CopyAndRandomize(min: -3, max: 3),
				ReferencePonMeasurement = null
			};

			return new List<PpmDeviceMeasurement>
			{
				firstMeasurement,
				secondMeasurement
			};
		}
		/// <summary>
		/// Reads the embedded test-configuration resource, converts it and returns its first
		/// configuration, or null when the resource is absent. Each call reads and converts the
		/// resource again.
		/// </summary>
		private static PpmTestConfigDataModel LoadTestConfig()
		{
			var converter = new PpmTestConfigConverter();

			using (var input = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Ppm.Resources.PpmTestConfigs.ppmc"))
			using (var memoryStream = new MemoryStream())
			{
				if (input != null)
				{
					input.CopyTo(memoryStream);
					return converter.ConvertToPpmTestConfigs(memoryStream.ToArray()).First();
				}
			}

			return null;
		}

		/// <summary>
		/// Read position in _preparedData; -1 means no length read has prepared a download since
		/// the last command.
		/// </summary>
		private int _cursor = -1;
		/// <summary>
		/// Announced upload size, with _totalBytesReceived counting the bytes appended so far; both
		/// stay -1 until a length is written.
		/// </summary>
		private int _writeLength = -1;
		private int _totalBytesReceived = -1;

		private readonly IPpmBinarySerializer _serializer;
		private byte[] _preparedData;
		private byte[] _receivedBuffer;


		public SimulatorMeasurementService(SimulatorDevice sim, IPpmBinarySerializer serializer) : base(sim)
		{
			_serializer = serializer;
		}

		public Guid Id => PpmGattServices.PPM_MEASUREMENT_SERVICE;
		public string Name => "Measurement Service";

		protected override void Init()
		{
			_chars.Add(new SimulatorCharacteristic(id: PpmGattCharacteristics.MEASUREMENT_COMMAND, uuid: "UUID1", name: "Measurement Command", data: null, canRead: false, canWrite: true, isPulsing: false, service: this, onRead: null, onWrite: OnWriteCommand));
			_chars.Add(new SimulatorCharacteristic(id: PpmGattCharacteristics.MEASUREMENT_LENGTH, uuid: "UUID2", name: "Measurement Length", data: null, canRead: true, canWrite: true, isPulsing: false, service: this, onRead: OnReadLength, onWrite: OnWriteLength));
			_chars.Add(new SimulatorCharacteristic(id: PpmGattCharacteristics.MEASUREMENT_DATA, uuid: "UUID3", name: "Measurement Data", data: null, canRead: true, canWrite: true, isPulsing: false, service: this, onRead: OnReadData, onWrite: OnWriteData));
			_chars.Add(new SimulatorCharacteristic(id: PpmGattCharacteristics.TAKE_MEASUREMENT, uuid: "UUID4", name: "Take Measurement", data: null, canRead: false, canWrite: true, isPulsing: false, service: this, onRead: null, onWrite: OnTakeMeasurement));
			_chars.Add(new SimulatorCharacteristic(id: PpmGattCharacteristics.MEASUREMENT_STATS, uuid: "UUID5", name: "Measurement Stats", data: null, canRead: true, canWrite: false, isPulsing: false, service: this, onRead: OnReadStats, onWrite: null));
		}

		/// <summary>
		/// Any command write discards the previous transfer, so a client must read the length again
		/// before reading data.
		/// </summary>
		private void OnWriteCommand(byte[] data)
		{
			_preparedData = null;
			_cursor = -1;
			_writeLength = -1;
			_totalBytesReceived = -1;
		}

		/// <summary>
		/// Serializes the payload for the current command into _preparedData and reports its size
		/// in 5 bytes: the Int32 length in BitConverter byte order, then a zero delimiter. Unknown
		/// commands give an empty payload and a length of 0. Setting the cursor to 0 starts a fresh
		/// download.
		/// </summary>
		private byte[] OnReadLength()
		{
			if (GetCommand() == PpmMeasurementService.MeasurementLECommand.DOWNLOAD_ALL)
			{
				_preparedData = _serializer.SerializeCollection(Measurements);
			}
			else if (GetCommand() == PpmMeasurementService.MeasurementLECommand.DOWNLOAD_NEXT)
			{
				// Sends only the first new measurement; with 100 old of 102 stored, position 100
				// goes out, and with none new the payload is empty.
				_preparedData = OldMeasurementsCount < Measurements.Count ? _serializer.Serialize(Measurements.ElementAt(OldMeasurementsCount)) : new byte[0];
			}
			else if (GetCommand() == PpmMeasurementService.MeasurementLECommand.GET_REFERENCE)
			{
				var reference = CopyAndPrepareReference();
				_preparedData = reference != null ? _serializer.Serialize(reference) : new byte[0];
			}
			else if (GetCommand() == PpmMeasurementService.MeasurementLECommand.SET_REFERENCE)
			{

			}
			else
			{
				_preparedData = new byte[0];
			}

			var data = new byte[5];
			Buffer.BlockCopy(BitConverter.GetBytes(_preparedData.Length), 0, data, 0, 4);
			data[4] = 0x00; // delimiter

			_cursor = 0;

			return data;
		}
		/// <summary>
		/// Clones the reference and moves its reference readings into the power slot, clearing the
		/// reference slot, so the stored reference stays unchanged.
		/// </summary>
		private static PpmDeviceMeasurement CopyAndPrepareReference()
		{
			if (Reference == null)
				return null;
			var reference = Reference.Clone();
			reference.ReferenceIsEdited = false;
			reference.PowerPonMeasurement = Reference.ReferencePonMeasurement;
			reference.ReferencePonMeasurement = null;
			return reference;
		}

		/// <summary>
		/// The first 4 bytes give the total upload size, and a fresh buffer of that size receives
		/// the following data writes.
		/// </summary>
		private void OnWriteLength(byte[] data)
		{
			_writeLength = BitConverter.ToInt32(data, 0);
			_totalBytesReceived = 0;
			_receivedBuffer = new byte[_writeLength];
		}

		/// <summary>
		/// Returns the next slice of at most 185 bytes, so a 400-byte payload reads as 185, 185,
		/// 30, then empty chunks. The slice that reaches the end marks the download done:
		/// DOWNLOAD_ALL makes every stored measurement old, and DOWNLOAD_NEXT one more. Later empty
		/// reads don't count again because the chunk length must be positive.
		/// </summary>
		private byte[] OnReadData()
		{
			if (_cursor >= 0)
			{
				var chunkSize = _preparedData.Length - _cursor > 185 ? 185 : _preparedData.Length - _cursor;
				var chunk = new byte[chunkSize];

				Buffer.BlockCopy(_preparedData, _cursor, chunk, 0, chunk.Length);
				_cursor += chunk.Length;

				if (chunk.Length > 0 && _cursor == _preparedData.Length)
				{
					if (GetCommand() == PpmMeasurementService.MeasurementLECommand.DOWNLOAD_ALL)
					{
						OldMeasurementsCount = Measurements.Count;
					}
					else if (GetCommand() == PpmMeasurementService.MeasurementLECommand.DOWNLOAD_NEXT)
					{
						OldMeasurementsCount++;
					}
				}

				return chunk;
			}

			return null;
		}

		/// <summary>
		/// Appends each write at the running offset and processes the payload only once the
		/// received total equals the announced length.
		/// </summary>
		private void OnWriteData(byte[] data)
		{
			Buffer.BlockCopy(data, 0, _receivedBuffer, _totalBytesReceived, data.Length);
			_totalBytesReceived += data.Length;

			if (_totalBytesReceived == _writeLength)
			{
				if (GetCommand() == PpmMeasurementService.MeasurementLECommand.SET_REFERENCE)
				{
					// If no reference is visible for the current configuration, one is taken from
					// the live readings so the edits have readings to apply to.
					if (Reference == null)
					{
						TakeReference();
					}

					// Each uploaded wavelength entry overwrites the validity and value of the
					// first matching wavelength across the reference's channels; entries with no
					// match are skipped.
					var references = _serializer.DeserializeCollection<WavelengthMeasurement>(_receivedBuffer);
					foreach (var reference in references)
					{
						var match = Reference.ReferencePonMeasurement.ChannelMeasurements
							.FirstOrDefault(x => x.WavelengthMeasurements.Any(y => y.Wavelength == reference.Wavelength));
						if (match != null)
						{
							var wavelength = match.WavelengthMeasurements.First(x => x.Wavelength == reference.Wavelength);
							wavelength.Validity = reference.Validity;
							wavelength.Value = reference.Value;
						}
					}

					Reference.ReferenceIsEdited = true;
				}
			}
			else if (_totalBytesReceived > _writeLength)
			{
				throw new Exception();
			}
		}

		/// <summary>
		/// Every write restarts the live simulator's pause stopwatch. A first byte of 1 takes a
		/// reference and 2 takes a measurement; other values do nothing more.
		/// </summary>
		private void OnTakeMeasurement(byte[] data)
		{
			SimulatorLiveMeasurementService.IsPausedStopwatch.Restart();
			if (data[0] == 1)
			{
				TakeReference();
			}
			else if (data[0] == 2)
			{
				TakeMeasurement();
			}
		}
		/// <summary>
		/// Appends a measurement built from the current live state and settings; after seeding, the
		/// first one is named Auto-PPM00100. It copies the visible reference's readings and edited
		/// flag, or uses null and false when no reference applies.
		/// </summary>
		private void TakeMeasurement()
		{
			var newMeasurement = new PpmDeviceMeasurement
			{
				Name = $"Auto-PPM{++CurrentMeasurementIndex:D5}",
				Timestamp = DateTimeOffset.Now,
				JobId = Ralsanex.Opm.Jobs.Job.LocalJobId,
				TestPointId = Guid.Empty,
				TestConfig = SimulatorTestConfigService.CurrentTestConfig,
				MeasurementType = SimulatorLiveMeasurementService.MeasurementType,
				UpstreamStatus = SimulatorLiveMeasurementService.UpstreamStatus,
				UpstreamSignal = SimulatorSettingsService.ModuleSettings.UpstreamSignalIsCw ? Signal.Cw : Signal.Burst,
				ReferenceIsEdited = Reference?.ReferenceIsEdited ?? false,
				PowerPonMeasurement = SimulatorLiveMeasurementService.PowerPonMeasurement.Copy(),
				ReferencePonMeasurement = Reference?.ReferencePonMeasurement.Copy()

			};

			Measurements.Add(newMeasurement);
		}
		/// <summary>
		/// Replaces the reference with a copy of the live power readings held in its reference
		/// slot. Names run from Auto-REF00000, and the edited flag starts cleared.
		/// </summary>
		private static void TakeReference()
		{
			Reference = new PpmDeviceMeasurement
			{
				Name = $"Auto-REF{++CurrentReferenceIndex:D5}",
				Timestamp = DateTimeOffset.Now,
				JobId = Ralsanex.Opm.Jobs.Job.LocalJobId,
				TestPointId = Guid.Empty,
				TestConfig = SimulatorTestConfigService.CurrentTestConfig,
				MeasurementType = MeasurementType.Power,
				UpstreamStatus = UpstreamStatus.Disabled,
				UpstreamSignal = Signal.Burst,
				ReferenceIsEdited = false,
				PowerPonMeasurement = null,
				ReferencePonMeasurement = SimulatorLiveMeasurementService.PowerPonMeasurement.Copy()
			};
		}

		/// <summary>
		/// New count is total minus old; both values are cast to ushort.
		/// </summary>
		private byte[] OnReadStats()
		{
			var stats = new MeasurementStats
			{
				MeasurementCount = (ushort) Measurements.Count,
				NewMeasurementCount = (ushort) (Measurements.Count - OldMeasurementsCount)
			};

			return _serializer.Serialize(stats);
		}

		/// <summary>
		/// The command is the first byte of the command characteristic's current value.
		/// </summary>
		private PpmMeasurementService.MeasurementLECommand GetCommand()
		{
			return (PpmMeasurementService.MeasurementLECommand) _chars.First(x => x.Id == PpmGattCharacteristics.MEASUREMENT_COMMAND).Value[0];
		}
	}
}
