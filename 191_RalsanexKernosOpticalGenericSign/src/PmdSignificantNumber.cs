using System;

using Ralsanex.Pmd.PmdB;
using Ralsanex.Otdr.Pmd;

namespace Ralsanex.Kernos.Optical.GenericSignalProcessing
{
    /// <summary>
    /// Provides a number of digits after the decimal point for numeric displays.
    /// It can correspond to the instrument resolution or to something else that depend on the kernos application.
    /// </summary>
    public class PmdSignificantNumber
    {
        private static PmdSignificantNumber forSingleEnded;
        private static PmdSignificantNumber forPmdB;
        private LengthSignificantNumber lengthSignificantNumber;

        private short coefficient;
        private short pmd;
        private short pmdSecondOrder;
        private short secondOrderCoefficient;
        private short acquisitionRange;
        private short gaussianCompliance;

        /// <summary>
        /// Instances are cached lazily per measure kind without locking. Any type that is neither
        /// SingleEndedPmd nor PmdB returns null.
        /// </summary>
        public static PmdSignificantNumber GetSignificantNumber(PmdMeasure measure)
        {
            if (measure is SingleEndedPmd)
            {
                if (forSingleEnded == null)
                {
                    forSingleEnded = new PmdSignificantNumber(measure);
                }

                return forSingleEnded;
            }
            else if (measure is Ralsanex.Pmd.PmdB.PmdB)
            {
                if (forPmdB == null)
                {
                    forPmdB = new PmdSignificantNumber(measure);
                }

                return forPmdB;
            }

            return null;
        }

        /// <summary>
        /// Every measure that is not SingleEndedPmd takes the PmdB values in the else branch.
        /// </summary>
        private PmdSignificantNumber(PmdMeasure measure)
        {
            if (measure is SingleEndedPmd)
            {
                coefficient = 4;
                pmd = 2;
                pmdSecondOrder = 4;
                secondOrderCoefficient = 4;
                acquisitionRange = 0;
                // Int16.MinValue is assigned here instead of a decimal count, so callers must
                // handle it before formatting.
                gaussianCompliance = Int16.MinValue;
            }
            else
            {
                coefficient = 4;
                pmd = 4;
                pmdSecondOrder = 4;
                secondOrderCoefficient = 4;
                acquisitionRange = 2;
                gaussianCompliance = 3;
            }

            lengthSignificantNumber = new LengthSignificantNumber(measure);
        }

        /// <summary>The significant number for all fields related to Length</summary>
        public LengthSignificantNumber LengthSignificantNumber
        { get { return lengthSignificantNumber; } }

        /// <summary>The number of digits after the decimal point when displaying Gaussian compliance (%)</summary>
        public short GaussianCompliance
        { get { return gaussianCompliance; } }

        /// <summary>The number of digits after the decimal point when displaying PMD coefficient (pseudo_second/sqrt_distance)</summary>
        public short Coefficient
        { get { return coefficient; } }

        /// <summary>The number of digits after the decimal point when displaying Mean PMD (picosenconds)</summary>
        public short Pmd
        { get { return pmd; } }

        /// <summary>The number of digits after the decimal point when displaying PMD Second Order (picoseconds/nanometer)</summary>
        public short PmdSecondOrder
        { get { return pmdSecondOrder; } }

        /// <summary>The number of digits after the decimal point when displaying acquisition range (nanometer)</summary>
        public short AcquisitionRange
        { get { return acquisitionRange; } }

        /// <summary>The number of digits after the decimal point when displaying second order coefficient (pseudo_second/(nanometer*sqrt_distance) )</summary>
        public short SecondOrderCoefficient
        { get { return secondOrderCoefficient; } }
    }
}
