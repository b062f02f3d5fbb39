namespace Ralsanex.FastReporter.CdPlug.Properties
{
    /// <summary>
    /// The CD plug-in's strings and images (Resource.resx beside this file), read through their
    /// resource manager; written for the keys this part reads (the generated designer file is not in the tree).
    /// </summary>
    public class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.CdPlug.Properties.Resource", typeof(Resource).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Accqfrom => ResourceManager.GetString("Accqfrom", resourceCulture);
        public static string Accqto => ResourceManager.GetString("Accqto", resourceCulture);
        public static string ActivityBarMessage => ResourceManager.GetString("ActivityBarMessage", resourceCulture);
        public static string AmplifiedLinks => ResourceManager.GetString("AmplifiedLinks", resourceCulture);
        public static string AnalysisSettings => ResourceManager.GetString("AnalysisSettings", resourceCulture);
        public static string AveragingTime => ResourceManager.GetString("AveragingTime", resourceCulture);
        public static string CDFiles => ResourceManager.GetString("CDFiles", resourceCulture);
        public static System.Drawing.Bitmap CDImage => (System.Drawing.Bitmap)ResourceManager.GetObject("CDImage", resourceCulture);
        public static string CDResultDataColumnDelayName => ResourceManager.GetString("CDResultDataColumnDelayName", resourceCulture);
        public static string CDResultDataColumnDeviationName => ResourceManager.GetString("CDResultDataColumnDeviationName", resourceCulture);
        public static string CDResultDataColumnDispersionCoeff => ResourceManager.GetString("CDResultDataColumnDispersionCoeff", resourceCulture);
        public static string CDResultDataColumnFittedName => ResourceManager.GetString("CDResultDataColumnFittedName", resourceCulture);
        public static string CDResultDataColumnGroupDelayName => ResourceManager.GetString("CDResultDataColumnGroupDelayName", resourceCulture);
        public static string CDResultDataColumnIsUsedName => ResourceManager.GetString("CDResultDataColumnIsUsedName", resourceCulture);
        public static string CDResultDataColumnLambdaName => ResourceManager.GetString("CDResultDataColumnLambdaName", resourceCulture);
        public static string CDResultDataColumnWavelengthName => ResourceManager.GetString("CDResultDataColumnWavelengthName", resourceCulture);
        public static string CDResultDataRGDDataColumn => ResourceManager.GetString("CDResultDataRGDDataColumn", resourceCulture);
        public static string CHROMATIC_DISPERSION => ResourceManager.GetString("CHROMATIC_DISPERSION", resourceCulture);
        public static string Coefficient => ResourceManager.GetString("Coefficient", resourceCulture);
        public static string CoefficientAtWavelength => ResourceManager.GetString("CoefficientAtWavelength", resourceCulture);
        public static string CompensatingFiber => ResourceManager.GetString("CompensatingFiber", resourceCulture);
        public static string Cubic => ResourceManager.GetString("Cubic", resourceCulture);
        public static string dfLambdaLog => ResourceManager.GetString("dfLambdaLog", resourceCulture);
        public static string DispersionAtSecondaryWavelength => ResourceManager.GetString("DispersionAtSecondaryWavelength", resourceCulture);
        public static string DispersionAtWavelength => ResourceManager.GetString("DispersionAtWavelength", resourceCulture);
        public static string DispersionCoeffat1550Name => ResourceManager.GetString("DispersionCoeffat1550Name", resourceCulture);
        public static string DispersionCoeffatSecondaryWavelengthName => ResourceManager.GetString("DispersionCoeffatSecondaryWavelengthName", resourceCulture);
        public static string DispersionName => ResourceManager.GetString("DispersionName", resourceCulture);
        public static string DispersionThresholdName => ResourceManager.GetString("DispersionThresholdName", resourceCulture);
        public static string FastReporterCDPropertiesDialogText => ResourceManager.GetString("FastReporterCDPropertiesDialogText", resourceCulture);
        public static string Fiberlength => ResourceManager.GetString("Fiberlength", resourceCulture);
        public static string Fibertype => ResourceManager.GetString("Fibertype", resourceCulture);
        public static string FiveTermSellmeier => ResourceManager.GetString("FiveTermSellmeier", resourceCulture);
        public static string FlattenedFiber => ResourceManager.GetString("FlattenedFiber", resourceCulture);
        public static string G656WidebandNZDSF => ResourceManager.GetString("G656WidebandNZDSF", resourceCulture);
        public static string Invalid_ThresholdMessage => ResourceManager.GetString("Invalid_ThresholdMessage", resourceCulture);
        public static string InvalidRange_Message => ResourceManager.GetString("InvalidRange_Message", resourceCulture);
        public static string Lambda0 => ResourceManager.GetString("Lambda0", resourceCulture);
        public static string LambdaGridCaption => ResourceManager.GetString("LambdaGridCaption", resourceCulture);
        public static string LambdaZero => ResourceManager.GetString("LambdaZero", resourceCulture);
        public static string Linear => ResourceManager.GetString("Linear", resourceCulture);
        public static string LiteReporterEdit => ResourceManager.GetString("LiteReporterEdit", resourceCulture);
        public static string MaxDispersionOverAnalysisRange => ResourceManager.GetString("MaxDispersionOverAnalysisRange", resourceCulture);
        public static string MeasuredFiberLength => ResourceManager.GetString("MeasuredFiberLength", resourceCulture);
        public static string Measurement_Location => ResourceManager.GetString("Measurement_Location", resourceCulture);
        public static string MeasurementInstruments => ResourceManager.GetString("MeasurementInstruments", resourceCulture);
        public static string MeasurementJob => ResourceManager.GetString("MeasurementJob", resourceCulture);
        public static string MeasurementOperators => ResourceManager.GetString("MeasurementOperators", resourceCulture);
        public static string measureWavelength => ResourceManager.GetString("measureWavelength", resourceCulture);
        public static string Message_CDApplicationThresholdsAppliedLight => ResourceManager.GetString("Message_CDApplicationThresholdsAppliedLight", resourceCulture);
        public static string Message_CDApplicationThresholdsAppliedStandard => ResourceManager.GetString("Message_CDApplicationThresholdsAppliedStandard", resourceCulture);
        public static string Message_NotSupportFit => ResourceManager.GetString("Message_NotSupportFit", resourceCulture);
        public static string Message_RGDCountNotLessThanThree => ResourceManager.GetString("Message_RGDCountNotLessThanThree", resourceCulture);
        public static string MinDispersionOverAnalysisRange => ResourceManager.GetString("MinDispersionOverAnalysisRange", resourceCulture);
        public static string No => ResourceManager.GetString("No", resourceCulture);
        public static string Note => ResourceManager.GetString("Note", resourceCulture);
        public static string Quadratic => ResourceManager.GetString("Quadratic", resourceCulture);
        public static string Results => ResourceManager.GetString("Results", resourceCulture);
        public static string Resultsfrom => ResourceManager.GetString("Resultsfrom", resourceCulture);
        public static string Resultsto => ResourceManager.GetString("Resultsto", resourceCulture);
        public static string RGDdatafit => ResourceManager.GetString("RGDdatafit", resourceCulture);
        public static string SecondaryWavelength => ResourceManager.GetString("SecondaryWavelength", resourceCulture);
        public static string showLambdaZero => ResourceManager.GetString("showLambdaZero", resourceCulture);
        public static string Slope => ResourceManager.GetString("Slope", resourceCulture);
        public static string SlopeAtLambdaZero => ResourceManager.GetString("SlopeAtLambdaZero", resourceCulture);
        public static string SlopeAtWavelength => ResourceManager.GetString("SlopeAtWavelength", resourceCulture);
        public static string SlopeCoefficientAtLambdaZero => ResourceManager.GetString("SlopeCoefficientAtLambdaZero", resourceCulture);
        public static string StatusFail => ResourceManager.GetString("StatusFail", resourceCulture);
        public static string StatusPass => ResourceManager.GetString("StatusPass", resourceCulture);
        public static string Step => ResourceManager.GetString("Step", resourceCulture);
        public static string Summary => ResourceManager.GetString("Summary", resourceCulture);
        public static string tableWavelength => ResourceManager.GetString("tableWavelength", resourceCulture);
        public static string TestParameter => ResourceManager.GetString("TestParameter", resourceCulture);
        public static string ThreeTermSellmeier => ResourceManager.GetString("ThreeTermSellmeier", resourceCulture);
        public static string UI_Graph_CD_XAxisCaption => ResourceManager.GetString("UI_Graph_CD_XAxisCaption", resourceCulture);
        public static string UI_Graph_CD_YAxisCaptionLeft1 => ResourceManager.GetString("UI_Graph_CD_YAxisCaptionLeft1", resourceCulture);
        public static string UI_Graph_CD_YAxisCaptionLeft2 => ResourceManager.GetString("UI_Graph_CD_YAxisCaptionLeft2", resourceCulture);
        public static string UI_Graph_CD_YAxisCaptionRight => ResourceManager.GetString("UI_Graph_CD_YAxisCaptionRight", resourceCulture);
        public static string UI_Graph_CD_YAxisCaptionRightForCDx => ResourceManager.GetString("UI_Graph_CD_YAxisCaptionRightForCDx", resourceCulture);
        public static string Unknown => ResourceManager.GetString("Unknown", resourceCulture);
        public static string Yes => ResourceManager.GetString("Yes", resourceCulture);
    }
}
