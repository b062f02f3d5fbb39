namespace Ralsanex.FastReporter.PMDPlug.Properties
{
    /// <summary>
    /// The PMD plug-in's strings and images (Resource.resx beside this file), read through their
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
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.PMDPlug.Properties.Resource", typeof(Resource).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string ActivityBarMessage => ResourceManager.GetString("ActivityBarMessage", resourceCulture);
        public static string Average => ResourceManager.GetString("Average", resourceCulture);
        public static string Cancel => ResourceManager.GetString("Cancel", resourceCulture);
        public static string Coefficient => ResourceManager.GetString("Coefficient", resourceCulture);
        public static string ConfirmFileReplacement => ResourceManager.GetString("ConfirmFileReplacement", resourceCulture);
        public static string FastReporterPMDPropertiesDialogText => ResourceManager.GetString("FastReporterPMDPropertiesDialogText", resourceCulture);
        public static string Fiberlength => ResourceManager.GetString("Fiberlength", resourceCulture);
        public static string Fibertype => ResourceManager.GetString("Fibertype", resourceCulture);
        public static string From => ResourceManager.GetString("From", resourceCulture);
        public static string GaussianCompliance => ResourceManager.GetString("GaussianCompliance", resourceCulture);
        public static string GaussianComplianceColumn => ResourceManager.GetString("GaussianComplianceColumn", resourceCulture);
        public static string Invalid_ThresholdMessage => ResourceManager.GetString("Invalid_ThresholdMessage", resourceCulture);
        public static string InvalidRange_Message => ResourceManager.GetString("InvalidRange_Message", resourceCulture);
        public static string LiteReporterEdit => ResourceManager.GetString("LiteReporterEdit", resourceCulture);
        public static string Maximum => ResourceManager.GetString("Maximum", resourceCulture);
        public static string MeasuredFiberLength => ResourceManager.GetString("MeasuredFiberLength", resourceCulture);
        public static string Measurement_Location => ResourceManager.GetString("Measurement_Location", resourceCulture);
        public static string MeasurementInstruments => ResourceManager.GetString("MeasurementInstruments", resourceCulture);
        public static string MeasurementJob => ResourceManager.GetString("MeasurementJob", resourceCulture);
        public static string MeasurementOperators => ResourceManager.GetString("MeasurementOperators", resourceCulture);
        public static string Message_FailToSaveFileInUse => ResourceManager.GetString("Message_FailToSaveFileInUse", resourceCulture);
        public static string Message_PMDApplicationThresholdsAppliedLight => ResourceManager.GetString("Message_PMDApplicationThresholdsAppliedLight", resourceCulture);
        public static string Message_PMDApplicationThresholdsAppliedStandard => ResourceManager.GetString("Message_PMDApplicationThresholdsAppliedStandard", resourceCulture);
        public static string Message_SaveAsFileExist => ResourceManager.GetString("Message_SaveAsFileExist", resourceCulture);
        public static string Minimum => ResourceManager.GetString("Minimum", resourceCulture);
        public static string No => ResourceManager.GetString("No", resourceCulture);
        public static string noofScans => ResourceManager.GetString("noofScans", resourceCulture);
        public static string Note => ResourceManager.GetString("Note", resourceCulture);
        public static string NoToAll => ResourceManager.GetString("NoToAll", resourceCulture);
        public static string pmd => ResourceManager.GetString("pmd", resourceCulture);
        public static string pmdCoefficient => ResourceManager.GetString("pmdCoefficient", resourceCulture);
        public static string pmdCoefficient2ndOrder => ResourceManager.GetString("pmdCoefficient2ndOrder", resourceCulture);
        public static string pmdCoefficient2ndOrderColumn => ResourceManager.GetString("pmdCoefficient2ndOrderColumn", resourceCulture);
        public static string pmdCoefficientColumn => ResourceManager.GetString("pmdCoefficientColumn", resourceCulture);
        public static string pmdDelay2ndOrderColumn => ResourceManager.GetString("pmdDelay2ndOrderColumn", resourceCulture);
        public static string pmdDelayColumn => ResourceManager.GetString("pmdDelayColumn", resourceCulture);
        public static string PMDFiles => ResourceManager.GetString("PMDFiles", resourceCulture);
        public static System.Drawing.Bitmap PmdImage => (System.Drawing.Bitmap)ResourceManager.GetObject("PmdImage", resourceCulture);
        public static string PMDName => ResourceManager.GetString("PMDName", resourceCulture);
        public static string pmdvalue => ResourceManager.GetString("pmdvalue", resourceCulture);
        public static string pmdValue2ndOrder => ResourceManager.GetString("pmdValue2ndOrder", resourceCulture);
        public static string PmdXTitile => ResourceManager.GetString("PmdXTitile", resourceCulture);
        public static string PmdYTitle => ResourceManager.GetString("PmdYTitle", resourceCulture);
        public static string POLARIZED_MODE_DISPERSION => ResourceManager.GetString("POLARIZED_MODE_DISPERSION", resourceCulture);
        public static string ps => ResourceManager.GetString("ps", resourceCulture);
        public static string Results => ResourceManager.GetString("Results", resourceCulture);
        public static string StandardDeviation => ResourceManager.GetString("StandardDeviation", resourceCulture);
        public static string StatusFail => ResourceManager.GetString("StatusFail", resourceCulture);
        public static string StatusPass => ResourceManager.GetString("StatusPass", resourceCulture);
        public static string Summary => ResourceManager.GetString("Summary", resourceCulture);
        public static string Summary_Polarization_Maintaining => ResourceManager.GetString("Summary_Polarization_Maintaining", resourceCulture);
        public static string Summary_Telecommunication => ResourceManager.GetString("Summary_Telecommunication", resourceCulture);
        public static string TestParameter => ResourceManager.GetString("TestParameter", resourceCulture);
        public static string TestSettings => ResourceManager.GetString("TestSettings", resourceCulture);
        public static string TestSettingsGridColumnWidth => ResourceManager.GetString("TestSettingsGridColumnWidth", resourceCulture);
        public static string To => ResourceManager.GetString("To", resourceCulture);
        public static string Unknown => ResourceManager.GetString("Unknown", resourceCulture);
        public static string UsedForStat => ResourceManager.GetString("UsedForStat", resourceCulture);
        public static string UsedForStatColumn => ResourceManager.GetString("UsedForStatColumn", resourceCulture);
        public static string Yes => ResourceManager.GetString("Yes", resourceCulture);
        public static string YesToAll => ResourceManager.GetString("YesToAll", resourceCulture);
    }
}
