namespace Ralsanex.Kernos.Optical.GenericSignalProcessing
{
    /// <summary>
    /// This class provides the significant number of all parameters from a measure that are length-dependent (fiberlength, fiberlength reference, etc)
    /// </summary>
    public class LengthSignificantNumber
    {
        private short lengthFeet;
        private short lengthMeter;
        private short lengthMile;
        private short lengthKft;
        private short lengthKilometer;

        /// <summary>
        /// The measure argument is never read, so every CD measure gets the same length decimals:
        /// none for feet and meters, three for mile, kft and kilometer.
        /// </summary>
        public LengthSignificantNumber(CDMeasure measure)
        {
            lengthFeet = 0;
            lengthMeter = 0;
            lengthMile = 3;
            lengthKft = 3;
            lengthKilometer = 3;
        }

        /// <summary>
        /// Same fixed values as the CD constructor, so CD and PMD measures format lengths
        /// identically.
        /// </summary>
        public LengthSignificantNumber(PmdMeasure measure)
        {
            lengthFeet = 0;
            lengthMeter = 0;
            lengthMile = 3;
            lengthKft = 3;
            lengthKilometer = 3;
        }

        /// <summary>The number of digits after the decimal point when displaying length in Feet</summary>
        public short LengthFeet
        { get { return lengthFeet; } }

        /// <summary>The number of digits after the decimal point when displaying length in Meter</summary>
        public short LengthMeter
        { get { return lengthMeter; } }

        /// <summary>The number of digits after the decimal point when displaying length in Mile</summary>
        public short LengthMile
        { get { return lengthMile; } }

        /// <summary>The number of digits after the decimal point when displaying length in Kft</summary>
        public short LengthKft
        { get { return lengthKft; } }

        /// <summary>The number of digits after the decimal point when displaying length in Kilo Meter</summary>
        public short LengthKilometer
        { get { return lengthKilometer; } }
    }
}
