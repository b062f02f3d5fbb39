using Ralsanex.Otdr.CD;
using Ralsanex.CD.CD5800;

namespace Ralsanex.Kernos.Optical.GenericSignalProcessing
{
    /// <summary>
    /// Provides a number of digits after the decimal point for numeric displays.
    /// It can correspond to the instrument resolution or to something else that depend on the kernos application.
    /// </summary>
    public class RgdDataSignificantNumber
    {
        private short rgdDataDispersion;
        private short rgdDataFittedRelativeGroupDelay;
        private short rgdDataRelativeGroupDelay;
        private short rgdDataWavelength;

        /// <summary>
        /// A measure that is neither SingleEndedCD nor CDAcquisition leaves all four fields at 0.
        /// </summary>
        public RgdDataSignificantNumber(CDMeasure measure)
        {
            if (measure is SingleEndedCD)
            {
                rgdDataDispersion = 2;
                rgdDataFittedRelativeGroupDelay = 2;
                rgdDataRelativeGroupDelay = 2;
                rgdDataWavelength = 2;
            }
            else if (measure is CDAcquisition)
            {
                rgdDataDispersion = 3;
                rgdDataFittedRelativeGroupDelay = 3;
                // On CDAcquisition, dispersion and fitted delay get 3 decimals, while raw delay
                // and wavelength keep 2.
                rgdDataRelativeGroupDelay = 2;
                rgdDataWavelength = 2;
            }
        }

        /// <summary>The number of digits after the decimal point when displaying RGD Data Dispersion (picoseconds per nanometer)</summary>
        public short RgdDataDispersion
        { get { return rgdDataDispersion; } }

        /// <summary>The number of digits after the decimal point when displaying RGD Data Dispersion Coefficient (picoseconds/(nanometer×kilometer))</summary>
        public short RgdDataDispersionCoefficient
        { get { return rgdDataDispersion; } }

        /// <summary>The number of digits after the decimal point when displaying RGD Data Relative Group Delay Deviation (picoseconds)</summary>
        public short RgdDataRelativeGroupDelayDeviation
        { get { return rgdDataFittedRelativeGroupDelay; } }

        /// <summary>The number of digits after the decimal point when displaying RGD Data Fitted Relative Group Delay</summary>
        public short RgdDataFittedRelativeGroupDelay
        { get { return rgdDataFittedRelativeGroupDelay; } }

        /// <summary>The number of digits after the decimal point when displaying RGD Data Relative Group Delay (picoseconds)</summary>
        public short RgdDataRelativeGroupDelay
        { get { return rgdDataRelativeGroupDelay; } }

        /// <summary>The number of digits after the decimal point when displaying RGD data wavelengths (nanometer)</summary>
        public short RgdDataWavelength
        { get { return rgdDataWavelength; } }
    }
}
