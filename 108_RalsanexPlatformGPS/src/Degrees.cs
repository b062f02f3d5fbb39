using System;

namespace Ralsanex.Platform.GPS
{
    /// <summary>
    /// An angle held both as decimal degrees and as degrees, minutes and seconds. Each constructor
    /// fills all four fields once, and they never change afterwards.
    /// </summary>
    [Serializable()]
    public class Degrees : ICloneable
    {
        private double totalDegrees;
        private int degreesPart;
        private int minutesPart;
        private float secondsPart;

        /// <summary>
        /// Initializes a new instance of the <see cref="Degrees"/> class.
        /// </summary>
        /// <param name="degrees">The degrees in decimal form.</param>
        public Degrees(double degrees)
        {
            totalDegrees = degrees;
            // The cast truncates toward zero, so negative input gives parts that are all negative,
            // e.g. -12.5 gives -12, -30, 0.
            degreesPart = (int)degrees;
            // Example: 12.5125 gives 0.5125 * 60 = 30.75 minutes, then 0.75 * 60 = 45 seconds, so
            // 12° 30' 45".
            double partialMinute = (degrees - degreesPart) * 60d;
            // Computed before minutesPart is set, from the same partialMinute value. Float
            // precision can show small errors, e.g. 44.99999.
            secondsPart = (float)((partialMinute - (int)partialMinute) * 60d);
            minutesPart = (int)partialMinute;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Degrees"/> class.
        /// </summary>
        /// <param name="degrees">The Degrees portion of Degrees.</param>
        /// <param name="minutes">The Minutes portion of Degrees.</param>
        public Degrees(int degrees, double minutes)
        {
            degreesPart = degrees;
            // Fractional minutes are split off into seconds. Example: (10, 30.5) gives 10° 30'
            // 30", total 10.508333.
            minutesPart = (int)minutes;
            secondsPart = (float)((minutes - minutesPart) * 60d);
            totalDegrees = degreesPart + (minutes / 60d);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Degrees"/> class.
        /// </summary>
        /// <param name="degrees">The Degrees portion of Degrees.</param>
        /// <param name="minutes">The Minutes portion of Degrees.</param>
        /// <param name="seconds">The Seconds portion of Degrees.</param>
        public Degrees(int degrees, int minutes, float seconds)
        {
            degreesPart = degrees;
            minutesPart = minutes;
            secondsPart = seconds;
            // Example: 10° 30' 30" gives 10 + (30 + 0.5) / 60 = 10.508333. Parts are not
            // range-checked or normalised, so a negative total needs every part negative.
            totalDegrees = degreesPart + ((minutesPart + (secondsPart / 60d)) / 60d);
        }
        /// <summary>
        /// Gets Total Degrees as Decimal Degrees
        /// </summary>
        /// <value>The Decimal Degrees value expressed as a double.</value>
        public double TotalDegrees
        {
            get { return totalDegrees; }
        }
        /// <summary>
        /// Gets the degrees portion of Degrees.
        /// </summary>
        public int Degree
        {
            get { return degreesPart; }
        }
        /// <summary>
        /// Gets the minutes portion of the degrees.
        /// </summary>
        public int Minutes
        {
            get { return minutesPart; }
        }
        /// <summary>
        /// Gets the seconds portion of the degrees.
        /// </summary>
        public float Seconds
        {
            get { return secondsPart; }
        }
        
        #region ICloneable Members

        /// <summary>
        /// Returns a new <see cref="Degrees" /> that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new Degrees that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // Rebuilds from the decimal total, so parts given out of range (e.g. 70 minutes) come
            // back normalised and the float seconds are recomputed.
            return new Degrees(totalDegrees);
        }

        #endregion
    }
}
