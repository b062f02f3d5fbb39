/*
 * Bundles two source modulation settings, each an on/off flag with a numeric value, and defines
 * equality over all four members with a tolerance on the values.
 */
using System;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr
{
    [CLSCompliant(true)]
    public class SourceModulationContainer
    {
        #region Constructors

        /// <summary>
        /// Stores all four values as given, with no range check.
        /// </summary>
        public SourceModulationContainer(bool sourceModulation, double sourceModulationValue, 
            bool sourceBlinkModulation, double sourceBlinkModulationValue)
        {
            SourceModulation = sourceModulation;
            SourceModulationValue = sourceModulationValue;
            SourceBlinkModulation = sourceBlinkModulation;
            SourceBlinkModulationValue = sourceBlinkModulationValue;
        }
        #endregion Constructors

        #region Properties

        public bool SourceModulation
        {
            get;
            set;
        }

        public double SourceModulationValue
        {
            get;
            set;
        }

        public bool SourceBlinkModulation
        {
            get;
            set;
        }

        public double SourceBlinkModulationValue
        {
            get;
            set;
        }

        /// <summary>
        /// The flags must match exactly and the values must match through
        /// Mathematics.DoubleCompare; any object that is not a SourceModulationContainer, including
        /// null, compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as SourceModulationContainer;
            return other != null && SourceModulation == other.SourceModulation &&
                   Mathematics.DoubleCompare(SourceModulationValue, other.SourceModulationValue) &&
                   SourceBlinkModulation == other.SourceBlinkModulation &&
                   Mathematics.DoubleCompare(SourceBlinkModulationValue, other.SourceBlinkModulationValue);
        }

        /// <summary>
        /// The hash code is based on the flags only, because the values are compared with a
        /// tolerance and cannot be hashed consistently with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // Packs the two flags into bits 0 and 1, giving a result from 0 to 3; for example,
            // modulation on and blink off gives 1. Because Equals requires equal flags, equal
            // containers always share a hash.
            return (SourceModulation ? 1 : 0) | (SourceBlinkModulation ? 2 : 0);
        }
        #endregion Properties
    }
}
