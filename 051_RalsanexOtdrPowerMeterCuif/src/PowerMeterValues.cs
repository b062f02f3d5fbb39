using Ralsanex.Kernos;


namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    /// <summary>
    /// This class holds the power value of Power Meter 
    /// </summary>
    public class PowerMeterValues
    {
        #region PROPERTIES

        /// <summary>
        /// holds the powervalue
        /// </summary>
        private string powerValue;

        /// <summary>
        /// holds the powerresultstaus 
        /// </summary>
        private MeasureState powerResultStatus;

        /// <summary>
        /// holds the thresholdminvalue
        /// </summary>
        private double thresholdMinValue;

        /// <summary>
        /// holds the thresholdmaxvalue
        /// </summary>
        private double thresholdMaxValue;

        /// <summary>
        /// holds applicable of lower thresolf
        /// </summary>
        private bool isMinimumThresholdApplicable;

        /// <summary>
        /// holds applicable of upper thresolf 
        /// </summary>
        private bool isMaximumThresholdApplicable;
        /// <summary>
        /// This method gets and sets PowerValue
        /// </summary>
        public string PowerValue
        {
            get
            {
                // The power text as already formatted by PMFormatter, so it is shown without
                // further formatting.
                return powerValue;
            }
            set
            {
                powerValue = value;
            }
        }

        /// <summary>
        /// THis method gets and sets PowerResultStatus
        /// </summary>
        public MeasureState PowerResultStatus
        {
            get
            {
                return powerResultStatus;
            }
            set
            {
                powerResultStatus = value;
            }
        }

        /// <summary>
        /// THis method gets and sets ThresholdMinValue
        /// </summary>
        public double ThresholdMinValue
        {
            get
            {
                // The lower fail limit, taken from threshold item 0; it counts only when
                // IsMinimumThresholdApplicable is true.
                return thresholdMinValue;
            }
            set
            {
                thresholdMinValue = value;
            }
        }

        /// <summary>
        /// This method gets and sets ThresholdMaxValue
        /// </summary>
        public double ThresholdMaxValue
        {
            get
            {
                // The upper fail limit, taken from threshold item 1; it counts only when
                // IsMaximumThresholdApplicable is true.
                return thresholdMaxValue;
            }
            set
            {
                thresholdMaxValue = value;
            }
        }

        /// <summary>
        /// This method gets and sets IsMaximumThresholdApplicable
        /// </summary>
        public bool IsMaximumThresholdApplicable
        {
            get
            {
                // False means the upper limit is ignored even if a value is set.
                return isMaximumThresholdApplicable;
            }
            set
            {
                isMaximumThresholdApplicable = value;
            }
        }

        /// <summary>
        /// This methos gets and sets IsMinimumThresholdApplicable
        /// </summary>
        public bool IsMinimumThresholdApplicable
        {
            get
            {
                // False means the lower limit is ignored even if a value is set.
                return isMinimumThresholdApplicable;
            }
            set
            {
                isMinimumThresholdApplicable = value;
            }
        }

        #endregion ///End of properties
    }
}
