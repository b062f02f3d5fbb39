using System;

namespace Ralsanex.Platform.GPS
{
    /// <summary>
    /// A Degrees value that formats with N/S. No range check is made against ±90.
    /// </summary>
    [Serializable]
    public class Latitude : Degrees, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Latitude"/> class.
        /// </summary>
        /// <param name="degrees">The total number of degrees.</param>
        public Latitude(double degrees) : base(degrees) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Latitude"/> class.
        /// </summary>
        /// <param name="degrees">The degrees.</param>
        /// <param name="minutes">The minutes.</param>
        public Latitude(int degrees, double minutes) : base(degrees, minutes) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Latitude"/> class.
        /// </summary>
        /// <param name="degrees">The degrees.</param>
        /// <param name="minutes">The minutes.</param>
        /// <param name="seconds">The seconds.</param>
        public Latitude(int degrees, int minutes, float seconds) : base(degrees, minutes, seconds) { }
        #region ICloneable Members
        /// <summary>
        /// Returns a new <see cref="Latitude" /> that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new <see cref="Latitude" /> that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            return new Latitude(TotalDegrees);
        }
        #endregion
        /// <summary>
        /// Converts the numeric value of the current <see cref="T:System.Double"></see> object to its equivalent <see cref="Latitude"/> string representation.
        /// </summary>
        /// <returns>
        /// The <see cref="Latitude"/> representation of the value of the current <see cref="T:System.Double"></see>
        /// </returns>
        public override string ToString()
        {
            string direction = "N";
            // Zero and positive totals give "N". Only a negative total gives "S".
            if (Math.Sign(TotalDegrees) < 0)
                direction = "S";
            // Seconds use the default float format, so they can show long fractions. Example:
            // 12.5125 gives "12° 30' 45\" N".
            return string.Format("{0}° {1}' {2}\" {3}", Math.Abs(Degree).ToString(), Math.Abs(Minutes).ToString(), Math.Abs(Seconds).ToString(), direction);
        }
    }
}
