namespace Ralsanex.FastReporter.ProbePlug.Properties
{
    /// <summary>
    /// The resources of the FIP plug-in (Resources.resx beside this file), read through their resource manager;
    /// written for the keys the code reads.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.ProbePlug.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string polishingTypeUPCText => ResourceManager.GetString("polishingTypeUPCText", resourceCulture);
        public static string polishingTypePCText => ResourceManager.GetString("polishingTypePCText", resourceCulture);
        public static string polishingTypeAPCText => ResourceManager.GetString("polishingTypeAPCText", resourceCulture);
        public static string info => ResourceManager.GetString("info", resourceCulture);
        public static string fiberTypeSMText => ResourceManager.GetString("fiberTypeSMText", resourceCulture);
        public static string fiberTypeMMText => ResourceManager.GetString("fiberTypeMMText", resourceCulture);
        public static string connectorTypeSFText => ResourceManager.GetString("connectorTypeSFText", resourceCulture);
        public static string connectorTypeMFText => ResourceManager.GetString("connectorTypeMFText", resourceCulture);
        public static string Zone4 => ResourceManager.GetString("Zone4", resourceCulture);
        public static string Zone3 => ResourceManager.GetString("Zone3", resourceCulture);
        public static string Zone2 => ResourceManager.GetString("Zone2", resourceCulture);
        public static string Zone1 => ResourceManager.GetString("Zone1", resourceCulture);
        public static System.Drawing.Icon Warning_32 => (System.Drawing.Icon)ResourceManager.GetObject("Warning_32", resourceCulture);
        public static string Unknown => ResourceManager.GetString("Unknown", resourceCulture);
        public static string Thresholds => ResourceManager.GetString("Thresholds", resourceCulture);
        public static string TestSettings => ResourceManager.GetString("TestSettings", resourceCulture);
        public static string TestDateTime => ResourceManager.GetString("TestDateTime", resourceCulture);
        public static string Summary => ResourceManager.GetString("Summary", resourceCulture);
        public static System.Drawing.Bitmap Success => (System.Drawing.Bitmap)ResourceManager.GetObject("Success", resourceCulture);
        public static string Status => ResourceManager.GetString("Status", resourceCulture);
        public static string SoftwareVersion => ResourceManager.GetString("SoftwareVersion", resourceCulture);
        public static string SimplexConnectorFip500 => ResourceManager.GetString("SimplexConnectorFip500", resourceCulture);
        public static string ShowZoneStatus => ResourceManager.GetString("ShowZoneStatus", resourceCulture);
        public static string ShowZoneFerrule => ResourceManager.GetString("ShowZoneFerrule", resourceCulture);
        public static string ShowZoneD => ResourceManager.GetString("ShowZoneD", resourceCulture);
        public static string ShowZoneC => ResourceManager.GetString("ShowZoneC", resourceCulture);
        public static string ShowZoneB => ResourceManager.GetString("ShowZoneB", resourceCulture);
        public static string ShowZoneA => ResourceManager.GetString("ShowZoneA", resourceCulture);
        public static string Scratches => ResourceManager.GetString("Scratches", resourceCulture);
        public static string Results => ResourceManager.GetString("Results", resourceCulture);
        public static string ResultPageName => ResourceManager.GetString("ResultPageName", resourceCulture);
        public static string ReferenceMeasurementSelection => ResourceManager.GetString("ReferenceMeasurementSelection", resourceCulture);
        public static string Production => ResourceManager.GetString("Production", resourceCulture);
        public static string ProbeValidator => ResourceManager.GetString("ProbeValidator", resourceCulture);
        public static System.Drawing.Bitmap ProbeImage => (System.Drawing.Bitmap)ResourceManager.GetObject("ProbeImage", resourceCulture);
        public static string ProbeFiles => ResourceManager.GetString("ProbeFiles", resourceCulture);
        public static string ProbeBAFiles => ResourceManager.GetString("ProbeBAFiles", resourceCulture);
        public static string ProbeABFiles => ResourceManager.GetString("ProbeABFiles", resourceCulture);
        public static string Probe => ResourceManager.GetString("Probe", resourceCulture);
        public static string PowerMeterResults => ResourceManager.GetString("PowerMeterResults", resourceCulture);
        public static string PolishingType => ResourceManager.GetString("PolishingType", resourceCulture);
        public static System.Drawing.Bitmap Pass_Glossy_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("Pass_Glossy_32", resourceCulture);
        public static System.Drawing.Bitmap PassImage => (System.Drawing.Bitmap)ResourceManager.GetObject("PassImage", resourceCulture);
        public static System.Drawing.Bitmap OverviewImage => (System.Drawing.Bitmap)ResourceManager.GetObject("OverviewImage", resourceCulture);
        public static string OutsidePlant => ResourceManager.GetString("OutsidePlant", resourceCulture);
        public static string OS2_SingleModeFip500 => ResourceManager.GetString("OS2_SingleModeFip500", resourceCulture);
        public static string OS1_SingleModeFip500 => ResourceManager.GetString("OS1_SingleModeFip500", resourceCulture);
        public static string OKtoAll => ResourceManager.GetString("OKtoAll", resourceCulture);
        public static string OK => ResourceManager.GetString("OK", resourceCulture);
        public static string Not_Defined => ResourceManager.GetString("Not_Defined", resourceCulture);
        public static string MultifiberConnectorFip500 => ResourceManager.GetString("MultifiberConnectorFip500", resourceCulture);
        public static string MultiModeFip500 => ResourceManager.GetString("MultiModeFip500", resourceCulture);
        public static string Message_UnknownError => ResourceManager.GetString("Message_UnknownError", resourceCulture);
        public static string Message_UnRecongnizedFile => ResourceManager.GetString("Message_UnRecongnizedFile", resourceCulture);
        public static string Message_ReportGenerationInfoFor32Bit => ResourceManager.GetString("Message_ReportGenerationInfoFor32Bit", resourceCulture);
        public static string Message_ProcessingOpenFile => ResourceManager.GetString("Message_ProcessingOpenFile", resourceCulture);
        public static string Message_MultifiberViewNotAvailable => ResourceManager.GetString("Message_MultifiberViewNotAvailable", resourceCulture);
        public static string Message_JobValidatorTestParameter => ResourceManager.GetString("Message_JobValidatorTestParameter", resourceCulture);
        public static string Message_ImageNotAvailable => ResourceManager.GetString("Message_ImageNotAvailable", resourceCulture);
        public static string Message_FailToAccessPath => ResourceManager.GetString("Message_FailToAccessPath", resourceCulture);
        public static string Message_ErrorForReportGeneratinLimit => ResourceManager.GetString("Message_ErrorForReportGeneratinLimit", resourceCulture);
        public static string MeasurementOperators => ResourceManager.GetString("MeasurementOperators", resourceCulture);
        public static string MeasurementLocation => ResourceManager.GetString("MeasurementLocation", resourceCulture);
        public static string MeasurementJob => ResourceManager.GetString("MeasurementJob", resourceCulture);
        public static string MeasurementInstruments => ResourceManager.GetString("MeasurementInstruments", resourceCulture);
        public static string Manufacturing => ResourceManager.GetString("Manufacturing", resourceCulture);
        public static string MainMeasurementSelection => ResourceManager.GetString("MainMeasurementSelection", resourceCulture);
        public static string MM62_5_MultiModeFip500 => ResourceManager.GetString("MM62_5_MultiModeFip500", resourceCulture);
        public static string MM50_MultiModeFip500 => ResourceManager.GetString("MM50_MultiModeFip500", resourceCulture);
        public static string LocationInfo => ResourceManager.GetString("LocationInfo", resourceCulture);
        public static string ImportMenuItemText => ResourceManager.GetString("ImportMenuItemText", resourceCulture);
        public static string Identifiers => ResourceManager.GetString("Identifiers", resourceCulture);
        public static string GeneralInformation => ResourceManager.GetString("GeneralInformation", resourceCulture);
        public static string Fip_Report => ResourceManager.GetString("Fip_Report", resourceCulture);
        public static string Fip500InformationMessage => ResourceManager.GetString("Fip500InformationMessage", resourceCulture);
        public static string Fip500ApplicationReportError => ResourceManager.GetString("Fip500ApplicationReportError", resourceCulture);
        public static string FiberType => ResourceManager.GetString("FiberType", resourceCulture);
        public static string FiberPF => ResourceManager.GetString("FiberPF", resourceCulture);
        public static string Fiber => ResourceManager.GetString("Fiber", resourceCulture);
        public static System.Drawing.Bitmap Fail_Glossy_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("Fail_Glossy_32", resourceCulture);
        public static System.Drawing.Bitmap FailImage => (System.Drawing.Bitmap)ResourceManager.GetObject("FailImage", resourceCulture);
        public static System.Drawing.Bitmap Fail => (System.Drawing.Bitmap)ResourceManager.GetObject("Fail", resourceCulture);
        public static string FIPResults => ResourceManager.GetString("FIPResults", resourceCulture);
        public static string FIP => ResourceManager.GetString("FIP", resourceCulture);
        public static string DuplexConnectorFip500 => ResourceManager.GetString("DuplexConnectorFip500", resourceCulture);
        public static string DirectionPredefinedList => ResourceManager.GetString("DirectionPredefinedList", resourceCulture);
        public static string DirectionBA => ResourceManager.GetString("DirectionBA", resourceCulture);
        public static string DirectionAB => ResourceManager.GetString("DirectionAB", resourceCulture);
        public static string Defects => ResourceManager.GetString("Defects", resourceCulture);
        public static string Default_Configuration_Name => ResourceManager.GetString("Default_Configuration_Name", resourceCulture);
        public static string Criteria => ResourceManager.GetString("Criteria", resourceCulture);
        public static string Count => ResourceManager.GetString("Count", resourceCulture);
        public static string ConnectorType => ResourceManager.GetString("ConnectorType", resourceCulture);
        public static string ConnectorPF => ResourceManager.GetString("ConnectorPF", resourceCulture);
        public static string ConnectorID => ResourceManager.GetString("ConnectorID", resourceCulture);
        public static string ConfigurationName => ResourceManager.GetString("ConfigurationName", resourceCulture);
        public static System.Drawing.Size ComboTextBoxJobSize1 => (System.Drawing.Size)ResourceManager.GetObject("ComboTextBoxJobSize1", resourceCulture);
        public static System.Drawing.Size ComboTextBoxJobSize => (System.Drawing.Size)ResourceManager.GetObject("ComboTextBoxJobSize", resourceCulture);
        public static string CladdingDiameter => ResourceManager.GetString("CladdingDiameter", resourceCulture);
        public static System.Drawing.Size CheckBoxLabelControlSize => (System.Drawing.Size)ResourceManager.GetObject("CheckBoxLabelControlSize", resourceCulture);
        public static string Cancel => ResourceManager.GetString("Cancel", resourceCulture);
        public static string ApplyConfigMsgForOnlyMPOFiles => ResourceManager.GetString("ApplyConfigMsgForOnlyMPOFiles", resourceCulture);
        public static string ApplyConfigMsg => ResourceManager.GetString("ApplyConfigMsg", resourceCulture);
        public static string ApplyConfigMisallignmentMsg => ResourceManager.GetString("ApplyConfigMisallignmentMsg", resourceCulture);
        public static string ApplyConfigLowResolutionMsg => ResourceManager.GetString("ApplyConfigLowResolutionMsg", resourceCulture);
        public static string ApplyConfigBadImageMsg => ResourceManager.GetString("ApplyConfigBadImageMsg", resourceCulture);
        public static string ApplyConfigBadContrastMsg => ResourceManager.GetString("ApplyConfigBadContrastMsg", resourceCulture);
        public static string Any => ResourceManager.GetString("Any", resourceCulture);
        public static string AnalysisVersion => ResourceManager.GetString("AnalysisVersion", resourceCulture);
        public static string AnalysisMode => ResourceManager.GetString("AnalysisMode", resourceCulture);
        public static string AllTestFiles => ResourceManager.GetString("AllTestFiles", resourceCulture);
        public static string ActivityBarMessage => ResourceManager.GetString("ActivityBarMessage", resourceCulture);
    }
}
