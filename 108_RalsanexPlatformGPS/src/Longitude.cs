using System;

namespace Ralsanex.Platform.GPS
{
    /// <summary>
    /// A Degrees value that formats with E/W. Clone keeps the Longitude type.
    /// </summary>
    [Serializable]
    public class Longitude : Degrees, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Longitude"/> class.
        /// </summary>
        /// <param name="degrees">The total number of degrees.</param>
        public Longitude(double degrees) : base(degrees) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Longitude"/> class.
        /// </summary>
        /// <param name="degrees">The degrees.</param>
        /// <param name="minutes">The minutes.</param>
        public Longitude(int degrees, double minutes) : base(degrees, minutes) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Longitude"/> class.
        /// </summary>
        /// <param name="degrees">The degrees.</param>
        /// <param name="minutes">The minutes.</param>
        /// <param name="seconds">The seconds.</param>
        public Longitude(int degrees, int minutes, float seconds) : base(degrees, minutes, seconds) { }
        #region ICloneable Members
        /// <summary>
        /// Returns a new <see cref="Longitude" /> that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new <see cref="Longitude" /> that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            return new Longitude(TotalDegrees);
        }
        #endregion
        public override string ToString()
        {
            string direction = "E";
            // The hemisphere comes from the sign of the total. The parts are shown as absolute
            // values because negative input makes them all negative.
            if (Math.Sign(TotalDegrees) < 0)
                direction = "W";
            // Example: -0.5 gives "0° 30' 0\" W". The zero degree part carries no sign, so the
            // letter is what keeps the direction.
            return string.Format("{0}° {1}' {2}\" {3}", Math.Abs(Degree).ToString(), Math.Abs(Minutes).ToString(), Math.Abs(Seconds).ToString(), direction);
        }
    }
}
