/*
 * Defines a stored measurement and the nested power readings it carries: channels hold
 * per-wavelength values, and a PON measurement holds channels plus a schema version. Measurement
 * is the SQLite row. Its complex members are marked [Ignore] for the table and mirrored by string
 * properties that serialize them to JSON with Newtonsoft. Those string properties are themselves
 * [JsonIgnore], so JSON output holds each object only once. Reading a Json property serializes the
 * current object; writing one deserializes and assigns through the typed setter.
 */
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Ppm.Data
{
	public class ChannelMeasurement : BindableObject
	{
		public int Index
		{
			get { return Get<int>(); }
			set { Set(value); }
		}

		public Direction Direction
		{
			get { return Get<Direction>(); }
			set { Set(value); }
		}

		public Signal Signal
		{
			get { return Get<Signal>(); }
			set { Set(value); }
		}

		public bool IsActive
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public Collection<WavelengthMeasurement> WavelengthMeasurements
		{
			get { return Get<Collection<WavelengthMeasurement>>(); }
			set { Set(value); }
		}
	}

	public class WavelengthMeasurement : BindableObject
	{
		public int Wavelength
		{
			get { return Get<int>(); }
			set { Set(value); }
		}

		public Validity Validity
		{
			get { return Get<Validity>(); }
			set { Set(value); }
		}

		public double Value
		{
			get { return Get<double>(); }
			set { Set(value); }
		}
	}

	public class PonMeasurement : BindableObject
	{
		public int SchemaVersion
		{
			get { return Get<int>(); }
			set { Set(value); }
		}
		public Collection<ChannelMeasurement> ChannelMeasurements
		{
			get { return Get<Collection<ChannelMeasurement>>(); }
			set { Set(value); }
		}
	}
	public class Measurement : BindableObject, IIdentity<Guid>
	{
		[PrimaryKey]
		public Guid Id
		{
			get { return Get<Guid>(); }
			set { Set(value); }
		}

		public string Name
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public DateTimeOffset Timestamp
		{
			get { return Get<DateTimeOffset>(); }
			set { Set(value); }
		}

		[Ignore]
		public Identification Identification
		{
			get { return Get<Identification>(); }
			set { Set(value); }
		}

		[JsonIgnore]
		public string IdentificationJson
		{
			get { return JsonConvert.SerializeObject(Identification); }
			// Assigning through Identification's setter stores the result under the Identification
			// key and notifies only for that name, never for IdentificationJson.
			set { Identification = JsonConvert.DeserializeObject<Identification>(value); }
		}

		[Ignore]
		public Geolocation Geolocation
		{
			get { return Get<Geolocation>(); }
			set { Set(value); }
		}

		[JsonIgnore]
		public string GeolocationJson
		{
			get { return JsonConvert.SerializeObject(Geolocation); }
			set { Geolocation = JsonConvert.DeserializeObject<Geolocation>(value); }
		}

		public string ModuleId
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public Guid JobId
		{
			get { return Get<Guid>(); }
			set { Set(value); }
		}

		/// <summary>
		/// Computed by comparing JobId with Job.LocalJobId; having no setter, it is neither stored
		/// nor notified and changes only through JobId.
		/// </summary>
		public bool JobIsLocal => JobId == Job.LocalJobId;

		public Guid TestPointId
		{
			get { return Get<Guid>(); }
			set { Set(value); }
		}

		[Ignore]
		public TestConfig TestConfig
		{
			get { return Get<TestConfig>(); }
			set { Set(value); }
		}

		[JsonIgnore]
		public string TestConfigJson
		{
			// Embeds the whole TestConfig, layers included, as text in this row.
			get { return JsonConvert.SerializeObject(TestConfig); }
			set { TestConfig = JsonConvert.DeserializeObject<TestConfig>(value); }
		}


		public MeasurementType MeasurementType
		{
			get { return Get<MeasurementType>(); }
			set { Set(value); }
		}

		public UpstreamStatus UpstreamStatus
		{
			get { return Get<UpstreamStatus>(); }
			set { Set(value); }
		}

		public Signal UpstreamSignal
		{
			get { return Get<Signal>(); }
			set { Set(value); }
		}

		public bool ReferenceIsEdited
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		[Ignore]
		public PonMeasurement PowerPonMeasurement
		{
			get { return Get<PonMeasurement>(); }
			set { Set(value); }
		}

		[JsonIgnore]
		public string PowerPonMeasurementJson
		{
			// When PowerPonMeasurement is null this reads as the text null, and writing that text
			// back sets it to null again.
			get { return JsonConvert.SerializeObject(PowerPonMeasurement); }
			set { PowerPonMeasurement = JsonConvert.DeserializeObject<PonMeasurement>(value); }
		}

		[Ignore]
		public PonMeasurement ReferencePonMeasurement
		{
			get { return Get<PonMeasurement>(); }
			set { Set(value); }
		}

		[JsonIgnore]
		public string ReferencePonMeasurementJson
		{
			get { return JsonConvert.SerializeObject(ReferencePonMeasurement); }
			set { ReferencePonMeasurement = JsonConvert.DeserializeObject<PonMeasurement>(value); }
		}

		[Ignore]
		public TestResult TestResult
		{
			get { return Get<TestResult>(); }
			set { Set(value); }
		}

		[JsonIgnore]
		public string TestResultJson
		{
			get { return JsonConvert.SerializeObject(TestResult); }
			// The nested layer results and their live items go into the text too, including
			// read-only members such as BaseUnitString, which are skipped again on reading.
			set { TestResult = JsonConvert.DeserializeObject<TestResult>(value); }
		}
	}
}
