namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    using System;
    using Ralsanex.Umm;
    using OLM.Framework;
    using Ralsanex.Kernos;

    /// <summary>
    /// This class will hold all constants related to PowerMeter   
    /// </summary>
    internal static class Constant
    {
        #region Public Declarations
        /// <summary>
        /// Measurement Type for PowerMeter
        /// </summary>
        public const string MEASUREMENT_TYPE = "Pm";
        
        /// <summary>
        /// Unknown Value
        /// </summary>
        public const string UNKNOWN_VALUE = "---";

        
        /// <summary>
        /// Space
        /// </summary>
        public const string SPACE = " ";

        /// <summary>
        /// POWERMETER_TABPAGE
        /// </summary>
        public const string POWERMETER_TABPAGE = "PowermeterTabPage";

        /// <summary>
        /// POWERMETER_PREFERENCE_TABPAGE
        /// </summary>
        public const string POWERMETER_PREFERENCE_TABPAGE = "PowermeterPreferenceTabpage";
      
        /// <summary>
        /// Threshold label
        /// </summary>
        public const string THRESHOLD = "Threshold:";

        /// <summary>
        /// wavelength supported
        /// </summary>
        public const string WAVELENGTHS_SUPPORTED = "Wavelength Supported";

        /// <summary>
        /// Power value for first wavelength
        /// </summary>
        public const string POWERVALUEFORFIRSTWAVELENGTH = "PowerValueForFirstWavelength";

        /// <summary>
        /// Power value for second wavelength
        /// </summary>
        public const string POWERVALUEFORSECONDWAVELENGTH = "PowerValueForSecondWavelength";
        
        /// <summary>
        /// Minimum threshold for first wavelength
        /// </summary>
        public const string MIMIMUMTHRESHOLDDATA_FORFIRSTWAVELENGTH = "MimimumThresholdDataForFirstWavelength";

        /// <summary>
        /// Maximum threshold data for first wavelength
        /// </summary>
        public const string MAXIMUMTHRESHOLDDATA_FORFIRSTWAVELENGTH = "MaximumThresholdDataForFirstWavelength";
        
        /// <summary>
        /// Minimum power for second wavelngth
        /// </summary>
        public const string MIMIMUMTHRESHOLDDATA_FORSECONDWAVELENGTH = "MimimumThresholdDataForSecondWavelength";
        
        /// <summary>
        /// maximum power for second wavelength
        /// </summary>
        public const string MAXIMUMTHRESHOLDDATA_FORSECONDWAVELENGTH = "MaximumThresholdDataForSecondWavelength";

        /// <summary>
        /// Wavelenth value for first wavelength
        /// </summary>
        public const string FIRSTWAVELENGTHVALUE = "FirstWavelengthValue";

        /// <summary>
        /// Wavelnegth value for second wavelength
        /// </summary>
        public const string SECONDWAVELENGTHVALUE = "SecondWavelengthValue";


          /// <summary>
        /// IDENIFIER
        /// </summary>
        public const string IDENIFIER = "Idenifier";
    
        /// <summary>
        /// Minimum Power
        /// </summary>
        public const string MINIMUM_POWER = "Minimum Power";

        /// <summary>
        /// Maximum Power
        /// </summary>
        public const string MAXIMUM_POWER = "Maximum Power";

        /// <summary>
        /// Minimum Threshold
        /// </summary>
        public const double MINIMUM_THRESHOLD = -99.99;

        /// <summary>
        /// Maximum Threshold
        /// </summary>
        public const double MAXIMUM_THRESHOLD = 30;
        /// <summary>
        /// Identifier to be display in Quickview or Advanced View
        /// </summary>
        public const string QUICKPOWERMETERDISPLAY = "Quickpowermeterdisplay";

        /// <summary>
        /// Identififer to decide whether user can select identifier.
        /// </summary>
        public const string IDENTIFIERDISPLAY = "Identifierdisplay";

        public const string NO_WAVELENGTH = "No wavelength";

        public const string POWERMETER_THRESHOLD_TABPAGE = "PowermeterThresholdTabpage";

        public const string POWERMETER_WAVELENGTH = "POWERMETER_WAVELENGTH";
        public const string POWERMETER_THRESHOLD = "POWERMETER_THRESHOLD";

        public const string POWER_METER_MIN = "POWER_METER_MIN";
        public const string POWER_METER_MAX = "POWER_METER_MAX";
        public const string NONE = "None";
        public const string ANY = "Any";
        public const string MIN_ONLY = "Min. only";
        public const string MAX_ONLY = "Max. only";
        public const string MIN_MAX = "Min. and Max.";

        #region OnCreateNewFiberPower
        public const double PM_WARNING = double.NaN;
        public const string PM_MIN_ID = "Minimum Power";
        public const string PM_MAX_ID = "Maximum Power";
        public const bool PM_DEFAULT_MIN_POWER_APPLY = true;
        public const bool PM_DEFAULT_MAX_POWER_APPLY = true;
        public const double PM_DEFAULT_MIN_VALUE = 0.000000031622776601683791;
        public const double PM_DEFAULT_MAX_VALUE = 0.031622776601683791; //15 dBm
        #endregion
        
        /// <summary>
        /// Power Unit
        /// </summary>
        public static readonly string POWER_UNIT = HelperClass.GetMultilingualText(Unit.W);
        
        #endregion Public Declarations



    }
}
