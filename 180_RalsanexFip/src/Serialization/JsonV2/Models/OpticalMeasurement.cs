using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// The top-level JSON envelope holding the common report header and one measurement payload.
	/// </summary>
	[DataContract(Name = "OpticalMeasurement")]
	[Serializable]
	public class OpticalMeasurement 
	{
		/// <summary>
		/// A new instance already holds an empty FipMeasurement and the current JSON version, so
		/// callers fill it in rather than create one.
		/// </summary>
		public OpticalMeasurement() 
		{
			this.Measurement = new FipMeasurement();
			// CurrentVersion is "1.0"; deserialized input overwrites this with the version stored
			// in the file.
			this.JsonVersion = CurrentVersion;
		}
		
		/// <summary>
		/// Version of the json serialized/deserialized
		/// </summary>
		public const String CurrentVersion = "1.0";
		
		private String _jsonVersion;
		
		/// <summary>
		/// Version
		/// </summary>
		[DataMember(IsRequired = true)]
		public String JsonVersion 
		{
			get { return _jsonVersion; }
			set { _jsonVersion = value; }
		}
		
		private String _measurementId;
		
		/// <summary>
		/// MeasurementId
		/// </summary>
		[DataMember(IsRequired = false)]
		public String MeasurementId 
		{
			get { return _measurementId; }
			set { _measurementId = value; }
		}
		
		private String _measurementName;
		
		/// <summary>
		/// MeasurementName
		/// </summary>
		[DataMember(IsRequired = false)]
		public String MeasurementName 
		{
			get { return _measurementName; }
			set { _measurementName = value; }
		}
		
		/// <summary>
		/// Required timestamp of the test itself, separate from the geolocation timestamp.
		/// </summary>
		private DateTime _testDateTime;
		
		/// <summary>
		/// Date and time the measurement was made.
		/// </summary>
		[DataMember(IsRequired = true)]
		public DateTime TestDateTime 
		{
			get { return _testDateTime; }
			set { _testDateTime = value; }
		}
		
		/// <summary>
		/// Required, so producers must always choose a verdict, even if it is None.
		/// </summary>
		private Enums.Verdict _globalVerdict;
		
		/// <summary>
		/// Global verdict
		/// </summary>
		[DataMember(IsRequired = true)]
		public Enums.Verdict GlobalVerdict 
		{
			get { return _globalVerdict; }
			set { _globalVerdict = value; }
		}
		
		private String _globalStarRating;
		
		/// <summary>
		/// Global star rating. Representation of the globalVerdict with stars based on standard specs.
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public String GlobalStarRating 
		{
			get { return _globalStarRating; }
			set { _globalStarRating = value; }
		}
		
		/// <summary>
		/// Optional; null when the connector head cannot identify itself.
		/// </summary>
		private Core.Identification _identification;
		
		/// <summary>
		/// Identifier obtained from the connector head attached to the probe.
		/// 
		/// Note that not all connector heads have this ability, so null can occur.
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Core.Identification Identification 
		{
			get { return _identification; }
			set { _identification = value; }
		}
		
		/// <summary>
		/// Optional; the distance unit is named as free text.
		/// </summary>
		private String _applicationDistanceUnit;
		
		/// <summary>
		/// ApplicationDistanceUnit
		/// Defines which unit our image is in, but basically we always output in micrometers.
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public String ApplicationDistanceUnit 
		{
			get { return _applicationDistanceUnit; }
			set { _applicationDistanceUnit = value; }
		}
		
		/// <summary>
		/// Optional key and value pairs such as "Job", "OldJob" and "Location".
		/// </summary>
		private Core.Identifier[] _identifiers;
		
		/// <summary>
		/// Set of Key value pairs of all the additional info to a test identification.
		/// Usual standard identifiers will be "Job", "OldJob", "Location".
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Core.Identifier[] Identifiers 
		{
			get { return _identifiers; }
			set { _identifiers = value; }
		}
		
		/// <summary>
		/// Required, unlike most of the other sections of the report.
		/// </summary>
		private Core.Hardware _hardware;
		
		/// <summary>
		/// Hardware
		/// </summary>
		[DataMember(IsRequired = true)]
		public Core.Hardware Hardware 
		{
			get { return _hardware; }
			set { _hardware = value; }
		}
		
		private Core.FiberInformation _fiberInformation;
		
		/// <summary>
		/// FiberDefinition
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Core.FiberInformation FiberInformation 
		{
			get { return _fiberInformation; }
			set { _fiberInformation = value; }
		}
		
		private StandardInfo[] _standards;
		
		/// <summary>
		/// Thresholds
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public StandardInfo[] Standards 
		{
			get { return _standards; }
			set { _standards = value; }
		}
		
		private String _testConfigName;
		
		/// <summary>
		/// TestConfigName
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public String TestConfigName 
		{
			get { return _testConfigName; }
			set { _testConfigName = value; }
		}
		
		private LinkResults _linkResults;
		
		/// <summary>
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public LinkResults LinkResults 
		{
			get { return _linkResults; }
			set { _linkResults = value; }
		}
		
		private LinkThresholds _linkThresholds;
		
		/// <summary>
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public LinkThresholds LinkThresholds 
		{
			get { return _linkThresholds; }
			set { _linkThresholds = value; }
		}
		
		private GeolocationDetails _geolocationDetails;
		
		/// <summary>
		/// GeolocationDetails
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public GeolocationDetails GeolocationDetails 
		{
			get { return _geolocationDetails; }
			set { _geolocationDetails = value; }
		}
		
		private Reporting _reporting;
		
		/// <summary>
		/// Reporting
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Reporting Reporting 
		{
			get { return _reporting; }
			set { _reporting = value; }
		}
		
		/// <summary>
		/// Declared as the base type, so the concrete payload, such as FipMeasurement, must be
		/// known to the serializer in order to round-trip.
		/// </summary>
		private MeasurementBase _measurement;
		
		/// <summary>
		/// Measurement
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public MeasurementBase Measurement 
		{
			get { return _measurement; }
			set { _measurement = value; }
		}
	}
}
