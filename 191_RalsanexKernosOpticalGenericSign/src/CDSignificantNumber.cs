using System;
using Ralsanex.Otdr.CD;
using Ralsanex.CD.CD5800;

namespace Ralsanex.Kernos.Optical.GenericSignalProcessing
{
    /// <summary>
    /// Provides a number of digits after the decimal point for numeric displays.
    /// It can correspond to the instrument resolution or to something else that depend on the kernos application.
    /// </summary>
    public class CDSignificantNumber
    {
        private static CDSignificantNumber forSingleEnded;
        private static CDSignificantNumber for5800;

        private short coefficient;
        private short dispersion;
        private short maximumDispersion;
        private short dispersionSlope;
        private short lambda0;
        private short dispersionSlopeAtLambdaZero;
        private short acquisitionRange;
        private RgdDataSignificantNumber rgdDataSignificantNumber;
        private LengthSignificantNumber lengthSignificantNumber;

        /// <summary>
        /// One shared instance per measure kind is created lazily and cached, so later measures of
        /// the same kind get the first instance. This is not thread-safe. Any other measure type
        /// returns null.
        /// </summary>
        public static CDSignificantNumber GetSignificantNumber(CDMeasure measure)
        {
            if (measure is SingleEndedCD)
            {
                if (forSingleEnded == null)
                {
                    forSingleEnded = new CDSignificantNumber(measure);
                }

                return forSingleEnded;
            }
            else if (measure is CDAcquisition)
            {
                if (for5800 == null)
                {
                    for5800 = new CDSignificantNumber(measure);
                }

                return for5800;
            }

            return null;
        }

        /// <summary>
        /// Single-ended CD gets fewer decimals than CDAcquisition. For any other type, every field
        /// stays 0, although the length and RGD helpers are still created.
        /// </summary>
        private CDSignificantNumber(CDMeasure measure)
        {
            if (measure is SingleEndedCD)
            {
                coefficient = 2;
                dispersion = 2;
                maximumDispersion = 2;
                dispersionSlope = 4;
                lambda0 = 2;
                dispersionSlopeAtLambdaZero = 4;
                acquisitionRange = 0;
            }
            else if (measure is CDAcquisition)
            {
                coefficient = 3;
                dispersion = 3;
                maximumDispersion = 3;
                dispersionSlope = 6;
                lambda0 = 3;
                dispersionSlopeAtLambdaZero = 6;
                acquisitionRange = 1;
            }

            // Length decimals do not depend on the type of measure, but the RGD decimals do.
            lengthSignificantNumber = new LengthSignificantNumber(measure);
            rgdDataSignificantNumber = new RgdDataSignificantNumber(measure);
        }

        /// <summary>The number of digits after the decimal point when displaying Coefficient (CD units per distance)</summary>
        public short Coefficient
        { get { return coefficient; } }

        /// <summary>The number of digits after the decimal point when displaying Dispersion (picoseconds per nanometer)</summary>
        public short Dispersion
        { get { return dispersion; } }

        /// <summary>The number of digits after the decimal point when displaying Maximum Dispersion (picoseconds per nanometer)</summary>
        public short MaximumDispersion
        { get { return maximumDispersion; } }

        /// <summary>The number of digits after the decimal point when displaying Dispersion Slope (picoseconds per square nanometer)</summary>
        public short DispersionSlope
        { get { return dispersionSlope; } }

        /// <summary>The number of digits after the decimal point when displaying Lambda zero (nanometer)</summary>
        public short Lambda0
        { get { return lambda0; } }

        /// <summary>The number of digits after the decimal point when displaying Dispersion Slope at Lambda zero (picoseconds per square nanometer)</summary>
        public short DispersionSlopeAtLambdaZero
        { get { return dispersionSlopeAtLambdaZero; } }

        /// <summary>The number of digits after the decimal point when displaying Acquisition Range (nanometer)</summary>
        public short AcquisitionRange
        { get { return acquisitionRange; } }

        /// <summary>The significant number for all fields related to Length</summary>
        public LengthSignificantNumber LengthSignificantNumber
        { get { return lengthSignificantNumber; } }

        /// <summary>The significant number for all fields related to RgdData</summary>
        public RgdDataSignificantNumber RgdDataSignificantNumber
        { get { return rgdDataSignificantNumber; } }
    }
}
