/*
 * Holds one reference entry of six values: four doubles, an int type and a string recipe. Clone is
 * a plain MemberwiseClone, which gives an independent copy because every member is a value type or
 * an immutable string.
 */
using System;

namespace Ralsanex.Seda
{
    [Serializable]
    public class PowerReferenceObject : System.ICloneable
    {
        //
        // Construction and finalization.
        //

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerReferenceObject"/> class.
        /// </summary>
        public PowerReferenceObject()
        {
        }

        #region ICloneable Members

        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion ICloneable Members

        public double AccruedLoss { get; set; }

        public double AppliedGain { get; set; }

        public string PulseRecipeString { get; set; }

        public int ReferenceType { get; set; }

        public double Amplitude { get; set; }

        public double Wavelength { get; set; }
    }
}
