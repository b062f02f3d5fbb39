/*
 * Plain result holder for one threshold check: the measured value, the threshold it was judged
 * against, the resulting MeasureState and a saturation flag. All four are settable with no
 * validation, and a new instance starts at zero, false and the default MeasureState.
 */
using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Otdr
{
    public class ThresholdInfo
    {
        #region Attributes

        private double measurement;
        private MeasureState status;
        private double threshold;
        private bool saturated;
        #endregion Attributes

        #region Constructors

        public ThresholdInfo()
        {
        }
        #endregion Constructors

        #region Properties

        public double Measurement
        {
            get
            {
                return measurement;
            }
            set
            {
                measurement = value;
            }
        }

        public MeasureState Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public double Threshold
        {
            get
            {
                return threshold;
            }
            set
            {
                threshold = value;
            }
        }
        /// <summary>
        /// Kept separate from Status; setting one does not change the other.
        /// </summary>
        public bool Saturated
        {
            get
            {
                return saturated;
            }
            set
            {
                saturated = value;
            }
        }

        #endregion Properties
    }
}
