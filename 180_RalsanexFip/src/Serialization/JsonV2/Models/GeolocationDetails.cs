using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Location reading obtained at time of measurement
	/// </summary>
	[DataContract(Name = "GeolocationDetails")]
	[Serializable]
	public class GeolocationDetails 
	{
		/// <summary>
		/// Latitude, longitude, timestamp and source are required; altitude and the accuracy fields
		/// may be absent and then read as zero.
		/// </summary>
		private Double _latitude;
		
		/// <summary>
		/// Latitude
		/// </summary>
		[DataMember(IsRequired = true)]
		public Double Latitude 
		{
			get { return _latitude; }
			set { _latitude = value; }
		}
		
		private Double _longitude;
		
		/// <summary>
		/// Longitude
		/// </summary>
		[DataMember(IsRequired = true)]
		public Double Longitude 
		{
			get { return _longitude; }
			set { _longitude = value; }
		}
		
		private Double _altitude;
		
		/// <summary>
		/// Altitude in meters
		/// </summary>
		[DataMember(IsRequired = false)]
		public Double Altitude 
		{
			get { return _altitude; }
			set { _altitude = value; }
		}
		
		private Enums.GpsAccuracy _relativeAccuracy;
		
		/// <summary>
		/// RelativeAccuracy
		/// </summary>
		[DataMember(IsRequired = false)]
		public Enums.GpsAccuracy RelativeAccuracy 
		{
			get { return _relativeAccuracy; }
			set { _relativeAccuracy = value; }
		}
		
		private Double _horizontalAccuracy;
		
		/// <summary>
		/// Horizontal accuracy in meters
		/// </summary>
		[DataMember(IsRequired = false)]
		public Double HorizontalAccuracy 
		{
			get { return _horizontalAccuracy; }
			set { _horizontalAccuracy = value; }
		}
		
		private Double _verticalAccuracy;
		
		/// <summary>
		/// Vertical accuracy in meters
		/// </summary>
		[DataMember(IsRequired = false)]
		public Double VerticalAccuracy 
		{
			get { return _verticalAccuracy; }
			set { _verticalAccuracy = value; }
		}
		
		/// <summary>
		/// The time of the location reading, which may differ from the test time.
		/// </summary>
		private DateTime _timestamp;
		
		/// <summary>
		/// Time at which the geolocation data was obtained
		/// </summary>
		[DataMember(IsRequired = true)]
		public DateTime Timestamp 
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}
		
		/// <summary>
		/// Required, so manually typed positions must be marked ManualEntry.
		/// </summary>
		private Enums.QualitativeLocation _takenFrom;
		
		/// <summary>
		/// Store location in FQDN-ish mode
		/// </summary>
		[DataMember(IsRequired = true)]
		public Enums.QualitativeLocation TakenFrom 
		{
			get { return _takenFrom; }
			set { _takenFrom = value; }
		}
	}
}
