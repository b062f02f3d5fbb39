using System;
using System.Xml.Serialization;
using System.IO;

namespace Ralsanex.Platform.GPS
{
    /// <summary>
    /// A position with altitude, user timestamp and fix metadata. The binary layout of ToStream and
    /// the Stream constructor must stay in the same field order.
    /// </summary>
    [Serializable()]
    public class Geocoordinate : ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Geocoordinate" /> class.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        public Geocoordinate(double latitude, double longitude) : this(new Latitude(latitude), new Longitude(longitude)) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Geocoordinate" /> class.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        public Geocoordinate(Latitude latitude, Longitude longitude) : this(latitude, longitude, 0d) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Geocoordinate" /> class.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="altitude">The altitude.</param>
        public Geocoordinate(double latitude, double longitude, double altitude) : this(new Latitude(latitude), new Longitude(longitude), altitude) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Geocoordinate" /> class.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="altitude">The altitude.</param>
        public Geocoordinate(Latitude latitude, Longitude longitude, double altitude) : this(latitude, longitude, altitude, DateTime.Now) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Geocoordinate" /> class.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="altitude">The altitude.</param>
        /// <param name="userTimeStamp">The time stamp reported by the user of these values.</param>
        public Geocoordinate(Latitude latitude, Longitude longitude, double altitude, DateTime userTimeStamp) : this(latitude, longitude, altitude, userTimeStamp, new ExtendedInformation()) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Geocoordinate" /> class.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="altitude">The altitude.</param>
        /// <param name="userTimeStamp">The user time stamp.</param>
        /// <param name="extendedInformation">Additional Information being reported with this data.</param>
        public Geocoordinate(Latitude latitude, Longitude longitude, double altitude, DateTime userTimeStamp, ExtendedInformation extendedInformation)
        {
            // References are stored, not copied, so a shared Latitude, Longitude or
            // ExtendedInformation is shared with the caller.
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
            UserTimeStamp = userTimeStamp;
            ExtendedInformation = extendedInformation;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Geocoordinate"/> class.
        /// </summary>
        /// <param name="input">The input.</param>
        public Geocoordinate(Stream input) : this()
        {
            if (input != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Copies the rest of the input into memory first. Reading needs a stream that
                    // ends; trailing bytes are ignored.
                    int n = 0;
                    byte[] buf = new byte[256];
                    while ((n = input.Read(buf, 0, buf.Length)) != 0)
                        ms.Write(buf, 0, n);
                    ms.Seek(0, SeekOrigin.Begin);

                    using(BinaryReader reader = new BinaryReader(ms))
                    {
                        // The read order must match ToStream: 3 doubles, ticks, 2 ints, ticks, 2
                        // doubles, 64 bytes in all. A short stream throws EndOfStreamException.
                        Latitude = new Latitude(reader.ReadDouble());
                        Longitude = new Longitude(reader.ReadDouble());
                        Altitude = reader.ReadDouble();
                        // Ticks are restored without DateTimeKind, so the local/UTC kind of the
                        // saved value is lost.
                        UserTimeStamp = new DateTime(reader.ReadInt64());
                        // The cast does not check the range, so an unknown number becomes an
                        // undefined FixQuality value.
                        ExtendedInformation.FixQuality = (FixQuality)reader.ReadInt32();
                        ExtendedInformation.SatellitesCount = reader.ReadInt32();
                        ExtendedInformation.SatelliteTimeStamp = new DateTime(reader.ReadInt64());
                        ExtendedInformation.Speed = reader.ReadDouble();
                        double trackAngle = reader.ReadDouble();
                        // NaN is the marker written for a null track angle, so a real NaN angle
                        // also comes back as null.
                        if (Double.IsNaN(trackAngle))
                            ExtendedInformation.TrackAngle = null;
                        else
                            ExtendedInformation.TrackAngle = trackAngle;
                        reader.Close();
                    }
                }
            }
            else
                throw new ArgumentNullException();
        }
        /// <summary>
        /// Prevents a default instance of the <see cref="Geocoordinate"/> class from being created.
        /// </summary>
        protected Geocoordinate() : this(0d,0d) { }

        /// <summary>
        /// Gets/sets the extended information data.
        /// </summary>
        public ExtendedInformation ExtendedInformation { get; set; }
        
        /// <summary>
        /// Gets/sets the latitude.
        /// </summary>
        public Latitude Latitude { get; set; }
        /// <summary>
        /// Gets the longitude.
        /// </summary>
        public Longitude Longitude { get; set; }
        /// <summary>
        /// Gets or sets the altitude.
        /// </summary>
        /// <value>The altitude in meters.</value>
        public double Altitude { get; set; }
        
        /// <summary>
        /// Gets or sets the time stamp as reported by the user.
        /// </summary>
        /// <value>The time stamp as reported by the user.</value>
        public DateTime UserTimeStamp { get; set; }

        #region Methods
        /// <summary>
        /// Updates the coordinates.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="altitude">The altitude.</param>
        /// <param name="fixQuality">The fix quality.</param>
        /// <param name="satellitesCount">The satellites count.</param>
        /// <param name="userTimeStamp">The user time stamp.</param>
        public void UpdateCoordinates(Latitude latitude, Longitude longitude, double altitude, FixQuality fixQuality, int satellitesCount, DateTime userTimeStamp)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
            ExtendedInformation.FixQuality = fixQuality;
            ExtendedInformation.SatellitesCount = satellitesCount;
            UserTimeStamp = userTimeStamp;
        }
        /// <summary>
        /// This overload leaves Altitude, FixQuality and SatellitesCount unchanged. The other
        /// overload leaves speed, track angle and satellite time unchanged.
        /// </summary>
        public void UpdateCoordinates(Latitude latitude, Longitude longitude, double speed, double? trackAngle, DateTime satelliteTimeStamp, DateTime userTimeStamp)
        {
            Latitude = latitude;
            Longitude = longitude;
            this.ExtendedInformation.Speed = speed;
            this.ExtendedInformation.TrackAngle = trackAngle;
            this.ExtendedInformation.SatelliteTimeStamp = satelliteTimeStamp;
            UserTimeStamp = userTimeStamp;
        }
        /// <summary>
        /// Creates a exact copy of this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // ExtendedInformation is copied deeply. Latitude and Longitude are shared, which is
            // harmless because Degrees never changes after construction.
            return new Geocoordinate(Latitude, Longitude, Altitude, UserTimeStamp, new ExtendedInformation(ExtendedInformation.FixQuality, ExtendedInformation.SatellitesCount, ExtendedInformation.SatelliteTimeStamp, ExtendedInformation.Speed, ExtendedInformation.TrackAngle));
        }
        #endregion
        /// <summary>
        /// Converts the numeric value of the current <see cref="T:System.Double"></see> to its equivalent <see cref="Geocoordinate"/> representation.
        /// </summary>
        /// <returns>
        /// A <see cref="Geocoordinate"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Example: "12° 30' 45\" N, 1° 0' 0\" E, ↑100 M". Numbers use the current culture.
            return string.Format("{0}, {1}, ↑{2} M", Latitude.ToString(), Longitude.ToString(), Altitude.ToString());
        }
        /// <summary>
        /// Saves this object to a Stream.
        /// </summary>
        /// <param name="output">The output.</param>
        public void ToStream(Stream output)
        {
            // Buffered in memory, then copied to output. The caller keeps ownership of output: it
            // is flushed but not closed.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(Latitude.TotalDegrees);
                    writer.Write(Longitude.TotalDegrees);
                    writer.Write(Altitude);
                    writer.Write(UserTimeStamp.Ticks);
                    writer.Write((int)ExtendedInformation.FixQuality);
                    writer.Write(ExtendedInformation.SatellitesCount);
                    writer.Write(ExtendedInformation.SatelliteTimeStamp.Ticks);
                    writer.Write(ExtendedInformation.Speed);
                    // A null angle is written as NaN, so every record has the same fixed length.
                    if (ExtendedInformation.TrackAngle != null)
                        writer.Write(ExtendedInformation.TrackAngle.Value);
                    else
                        writer.Write(Double.NaN);
                    writer.Flush();
                    ms.Seek(0, SeekOrigin.Begin);

                    int n = 0;
                    byte[] buf = new byte[256];
                    while ((n = ms.Read(buf, 0, buf.Length)) != 0)
                        output.Write(buf, 0, n);
                    ms.Close();
                }
            }
            output.Flush();
        }
        /// <summary>
        /// This enumeration is a list of the type of fix that has been reported to give these coordinates/altitude.
        /// </summary>
        public enum FixQuality : int
        {
            /// <summary>
            /// No or unknown fix type.
            /// </summary>
            Invalid,
            /// <summary>
            /// Standalone GPS
            /// </summary>
            GPS_FIX,
            /// <summary>
            /// Differential GPS
            /// </summary>
            DPGS_FIX,
            /// <summary>
            /// PPS (External Device)
            /// </summary>
            PPS_FIX,
            /// <summary>
            /// Real-Time Kinematic
            /// </summary>
            Real_Time_Kinematic,
            /// <summary>
            /// RTK Float
            /// </summary>
            Float_RTK,
            /// <summary>
            /// Estimated (dead reckoning)
            /// </summary>
            Estimated,
            /// <summary>
            /// Fake/Testing/Manual entry.
            /// </summary>
            Manual_mode,
            /// <summary>
            /// Simulated
            /// </summary>
            Simulation_mode
        }
    }
}
