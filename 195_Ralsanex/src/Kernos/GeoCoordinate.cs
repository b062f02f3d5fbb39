using System;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos
{
	/// <summary>
	/// Geographic position of a measurement, in degrees (altitude in meters), stored with it.
	/// </summary>
	[Serializable]
	[DataContract(Name = "GeoCoordinate")]
	public class GeoCoordinate : ICloneable
	{
		public GeoCoordinate()
		{
		}

		public GeoCoordinate(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		[DataMember]
		public double Latitude { get; set; }

		[DataMember]
		public double Longitude { get; set; }

		[DataMember(IsRequired = false)]
		public double Altitude { get; set; }

		[DataMember(IsRequired = false)]
		public double HorizontalAccuracy { get; set; }

		[DataMember(IsRequired = false)]
		public double VerticalAccuracy { get; set; }

		/// <summary>Heading in degrees from true north, as the position source gives it.</summary>
		[DataMember(IsRequired = false)]
		public double Course { get; set; }

		/// <summary>Speed in meters per second.</summary>
		[DataMember(IsRequired = false)]
		public double Speed { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
