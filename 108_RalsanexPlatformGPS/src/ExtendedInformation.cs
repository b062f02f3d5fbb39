using System;

namespace Ralsanex.Platform.GPS
{
    /// <summary>
    /// Fix metadata carried with a Geocoordinate. It is mutable, and UpdateCoordinates writes into
    /// the instance already held.
    /// </summary>
    [Serializable()]
    public class ExtendedInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedInformation"/> class.
        /// </summary>
        public ExtendedInformation() : this(Geocoordinate.FixQuality.Invalid, 0, DateTime.MinValue) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedInformation" /> class.
        /// </summary>
        /// <param name="fixQuality">The type of fix that is being reported.</param>
        /// <param name="satellitesCount">The number of satellites used.</param>
        /// <param name="satelliteTimeStamp">The time stamp.</param>
        public ExtendedInformation(Geocoordinate.FixQuality fixQuality, int satellitesCount, DateTime satelliteTimeStamp) : this(fixQuality, satellitesCount, satelliteTimeStamp, 0d, 0d) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedInformation" /> class.
        /// </summary>
        /// <param name="fixQuality">The type of fix that is being reported.</param>
        /// <param name="satellitesCount">The number of satellites used.</param>
        /// <param name="satelliteTimeStamp">The time stamp.</param>
        /// <param name="speed">The speed.</param>
        /// <param name="trackAngle">The track angle.</param>
        public ExtendedInformation(Geocoordinate.FixQuality fixQuality, int satellitesCount, DateTime satelliteTimeStamp, double speed, double? trackAngle)
        {
            // No validation is done. Any satellite count, speed or angle is stored as given.
            FixQuality = fixQuality;
            SatellitesCount = satellitesCount;
            SatelliteTimeStamp = satelliteTimeStamp;
            Speed = speed;
            // Null means the track angle is unknown. Geocoordinate.ToStream writes it as NaN and
            // the Stream constructor reads NaN back as null.
            TrackAngle = trackAngle;
        }
        /// <summary>
        /// Gets the fix quality.
        /// </summary>
        /// <value>The fix quality.</value>
        public Geocoordinate.FixQuality FixQuality { get; set; }
        /// <summary>
        /// Gets the satellites count.
        /// </summary>
        /// <value>The satellites count.</value>
        public int SatellitesCount { get; set; }
        /// <summary>
        /// Gets the satelite time stamp.
        /// </summary>
        /// <value>The satelite time stamp.</value>
        public DateTime SatelliteTimeStamp { get; set; }
        /// <summary>
        /// Gets the speed over ground in meters / second
        /// </summary>
        /// <value>The speed.</value>
        public double Speed { get; set; }
        /// <summary>
        /// Gets the track angle.
        /// </summary>
        /// <value>The track angle.</value>
        public double? TrackAngle { get; set; }
    }
}
