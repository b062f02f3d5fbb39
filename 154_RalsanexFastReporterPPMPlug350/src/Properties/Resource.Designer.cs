// The plug-in's own resources (Resource.resx beside this file; the generated Designer file is not in the tree):
// the keys its files read, strings a short plain text, images blank placeholders.
namespace Ralsanex.FastReporter.PPMPlug350.Properties
{
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.PPMPlug350.Properties.Resource", typeof(Resource).Assembly);
                }

                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ActivityBarMessage => ResourceManager.GetString("ActivityBarMessage", resourceCulture);
        internal static System.Drawing.Point cboPredefinedThresholdsLocation => (System.Drawing.Point)ResourceManager.GetObject("cboPredefinedThresholdsLocation", resourceCulture);
        internal static string CorrectionFactor => ResourceManager.GetString("CorrectionFactor", resourceCulture);
        internal static string CorrectionFactorDisplay => ResourceManager.GetString("CorrectionFactorDisplay", resourceCulture);
        internal static string Customfromfile => ResourceManager.GetString("Customfromfile", resourceCulture);
        internal static string dB => ResourceManager.GetString("dB", resourceCulture);
        internal static string dBm => ResourceManager.GetString("dBm", resourceCulture);
        internal static string DownstreamPPM => ResourceManager.GetString("DownstreamPPM", resourceCulture);
        internal static string DownstreamSuffix => ResourceManager.GetString("DownstreamSuffix", resourceCulture);
        internal static System.Drawing.Bitmap Fail_Glossy_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("Fail_Glossy_32", resourceCulture);
        internal static string FiberType => ResourceManager.GetString("FiberType", resourceCulture);
        internal static string HighPower => ResourceManager.GetString("HighPower", resourceCulture);
        internal static string IDENTIFIERS => ResourceManager.GetString("IDENTIFIERS", resourceCulture);
        internal static string Instruments => ResourceManager.GetString("Instruments", resourceCulture);
        internal static string Invalid_ThresholdMessage => ResourceManager.GetString("Invalid_ThresholdMessage", resourceCulture);
        internal static string InvalidRange_Message => ResourceManager.GetString("InvalidRange_Message", resourceCulture);
        internal static System.Drawing.Bitmap iOLMImage => (System.Drawing.Bitmap)ResourceManager.GetObject("iOLMImage", resourceCulture);
        internal static string ItuChannel => ResourceManager.GetString("ItuChannel", resourceCulture);
        internal static string Job => ResourceManager.GetString("Job", resourceCulture);
        internal static string LiteReporterEditOLM => ResourceManager.GetString("LiteReporterEditOLM", resourceCulture);
        internal static string Location => ResourceManager.GetString("Location", resourceCulture);
        internal static string Loss => ResourceManager.GetString("Loss", resourceCulture);
        internal static string LowPower => ResourceManager.GetString("LowPower", resourceCulture);
        internal static string MaximumPower => ResourceManager.GetString("MaximumPower", resourceCulture);
        internal static string MaxPowerReading => ResourceManager.GetString("MaxPowerReading", resourceCulture);
        internal static string MeasurementFail => ResourceManager.GetString("MeasurementFail", resourceCulture);
        internal static string MeasurementInstruments => ResourceManager.GetString("MeasurementInstruments", resourceCulture);
        internal static string MeasurementJob => ResourceManager.GetString("MeasurementJob", resourceCulture);
        internal static string MeasurementLocation => ResourceManager.GetString("MeasurementLocation", resourceCulture);
        internal static string MeasurementOperators => ResourceManager.GetString("MeasurementOperators", resourceCulture);
        internal static string MeasurementPass => ResourceManager.GetString("MeasurementPass", resourceCulture);
        internal static string MeasurementTypeIOLM_Config => ResourceManager.GetString("MeasurementTypeIOLM_Config", resourceCulture);
        internal static string MeasurementTypePM_Config => ResourceManager.GetString("MeasurementTypePM_Config", resourceCulture);
        internal static string MeasurementWarnning => ResourceManager.GetString("MeasurementWarnning", resourceCulture);
        internal static string Message_FailSaveConfigurationFile => ResourceManager.GetString("Message_FailSaveConfigurationFile", resourceCulture);
        internal static string Message_FailToAccessFile => ResourceManager.GetString("Message_FailToAccessFile", resourceCulture);
        internal static string Message_FailToAccessFileForSave => ResourceManager.GetString("Message_FailToAccessFileForSave", resourceCulture);
        internal static string Message_FailToAccessPath => ResourceManager.GetString("Message_FailToAccessPath", resourceCulture);
        internal static string Message_FailtoSaveFile => ResourceManager.GetString("Message_FailtoSaveFile", resourceCulture);
        internal static string Message_FileNameIsNotValid => ResourceManager.GetString("Message_FileNameIsNotValid", resourceCulture);
        internal static string Message_NoFoundDirectoryOrRemovableDisk => ResourceManager.GetString("Message_NoFoundDirectoryOrRemovableDisk", resourceCulture);
        internal static string Message_NoFoundFile => ResourceManager.GetString("Message_NoFoundFile", resourceCulture);
        internal static string Message_PPM350DNotSupported => ResourceManager.GetString("Message_PPM350DNotSupported", resourceCulture);
        internal static string Message_readonlyFile => ResourceManager.GetString("Message_readonlyFile", resourceCulture);
        internal static string Message_ReadOnlyFileWithName => ResourceManager.GetString("Message_ReadOnlyFileWithName", resourceCulture);
        internal static string Message_SaveAsFileExist => ResourceManager.GetString("Message_SaveAsFileExist", resourceCulture);
        internal static string MinimumPower => ResourceManager.GetString("MinimumPower", resourceCulture);
        internal static string MinimumRelativePower => ResourceManager.GetString("MinimumRelativePower", resourceCulture);
        internal static string MinPowerReading => ResourceManager.GetString("MinPowerReading", resourceCulture);
        internal static string Modulation => ResourceManager.GetString("Modulation", resourceCulture);
        internal static string None => ResourceManager.GetString("None", resourceCulture);
        internal static string OLMConfigurationFile => ResourceManager.GetString("OLMConfigurationFile", resourceCulture);
        internal static string Operators => ResourceManager.GetString("Operators", resourceCulture);
        internal static string OPM => ResourceManager.GetString("OPM", resourceCulture);
        internal static string OPM_MF_Power => ResourceManager.GetString("OPM_MF_Power", resourceCulture);
        internal static string Opm_Power_filter => ResourceManager.GetString("Opm_Power_filter", resourceCulture);
        internal static string OPM_PPM_FULLNAME => ResourceManager.GetString("OPM_PPM_FULLNAME", resourceCulture);
        internal static string OPMFTTx => ResourceManager.GetString("OPMFTTx", resourceCulture);
        internal static string OPMFTTxTable => ResourceManager.GetString("OPMFTTxTable", resourceCulture);
        internal static string OpmMfTable => ResourceManager.GetString("OpmMfTable", resourceCulture);
        internal static string OPMPPM => ResourceManager.GetString("OPMPPM", resourceCulture);
        internal static string OPMPPMFileExtension => ResourceManager.GetString("OPMPPMFileExtension", resourceCulture);
        internal static System.Drawing.Bitmap Pass_Glossy_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("Pass_Glossy_32", resourceCulture);
        internal static string Power => ResourceManager.GetString("Power", resourceCulture);
        internal static string PPM => ResourceManager.GetString("PPM", resourceCulture);
        internal static string PPM350DConfigurationFilter => ResourceManager.GetString("PPM350DConfigurationFilter", resourceCulture);
        internal static string PPMConfigOpenFileDialogTitle => ResourceManager.GetString("PPMConfigOpenFileDialogTitle", resourceCulture);
        internal static string PPMFTTx => ResourceManager.GetString("PPMFTTx", resourceCulture);
        internal static System.Drawing.Bitmap PPMImage => (System.Drawing.Bitmap)ResourceManager.GetObject("PPMImage", resourceCulture);
        internal static string PPMTablePage => ResourceManager.GetString("PPMTablePage", resourceCulture);
        internal static string PredefinedThresholdsLabel => ResourceManager.GetString("PredefinedThresholdsLabel", resourceCulture);
        internal static string Reference => ResourceManager.GetString("Reference", resourceCulture);
        internal static string ReferencePower => ResourceManager.GetString("ReferencePower", resourceCulture);
        internal static string RelativePower => ResourceManager.GetString("RelativePower", resourceCulture);
        internal static string Results => ResourceManager.GetString("Results", resourceCulture);
        internal static string Summary => ResourceManager.GetString("Summary", resourceCulture);
        internal static string TestParameters => ResourceManager.GetString("TestParameters", resourceCulture);
        internal static string TestSettings => ResourceManager.GetString("TestSettings", resourceCulture);
        internal static string Threshold => ResourceManager.GetString("Threshold", resourceCulture);
        internal static string ThresholdForCapital => ResourceManager.GetString("ThresholdForCapital", resourceCulture);
        internal static string ThresholdsFor => ResourceManager.GetString("ThresholdsFor", resourceCulture);
        internal static System.Drawing.Size ThresholdTab_DefaultButtonSize => (System.Drawing.Size)ResourceManager.GetObject("ThresholdTab_DefaultButtonSize", resourceCulture);
        internal static string Tone => ResourceManager.GetString("Tone", resourceCulture);
        internal static string Unknown => ResourceManager.GetString("Unknown", resourceCulture);
        internal static string UpstreamPPM => ResourceManager.GetString("UpstreamPPM", resourceCulture);
        internal static string UpstreamSuffix => ResourceManager.GetString("UpstreamSuffix", resourceCulture);
        internal static string VideoPPM => ResourceManager.GetString("VideoPPM", resourceCulture);
        internal static string VideoSuffix => ResourceManager.GetString("VideoSuffix", resourceCulture);
        internal static string Wavelength => ResourceManager.GetString("Wavelength", resourceCulture);
        internal static string Cancel => ResourceManager.GetString("Cancel", resourceCulture);
        internal static string OK => ResourceManager.GetString("OK", resourceCulture);
        internal static string PPMSettings => ResourceManager.GetString("PPMSettings", resourceCulture);
        internal static string PowerUnit => ResourceManager.GetString("PowerUnit", resourceCulture);
        internal static string PowerUnitFromMeasurement => ResourceManager.GetString("PowerUnitFromMeasurement", resourceCulture);
        internal static string Watt => ResourceManager.GetString("Watt", resourceCulture);
    }
}
