/*
 * Holds one measured value with its threshold, a MeasureState status and a saturated flag, as
 * plain settable properties. Nothing is checked or computed here. Status is not derived from
 * Measurement and Threshold, so whoever fills the object sets it.
 */
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.F200.UI
{
    public class ThresholdInfo
    {
        #region Fields

        private double measurement;
        /// <summary>
        /// Holds MeasureState's default value until it is set.
        /// </summary>
        private MeasureState status;
        private double threshold;
        private bool saturated;

        #endregion

        #region Constructors

        public ThresholdInfo()
        {
        }

        #endregion

        #region Public properties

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
        #endregion
    }
}
