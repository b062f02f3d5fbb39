// Strongly typed access to the plug-in's resources (Resource.resx), written from the keys this part's files read: texts a
// short plain text, images blank placeholders.
namespace Ralsanex.FastReporter.OltsPlug.Properties
{
    internal class Resource
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resource()
        {
        }

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Ralsanex.FastReporter.OltsPlug.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string APPLY_CONFIGURATION_MENU_ITEM => ResourceManager.GetString("APPLY_CONFIGURATION_MENU_ITEM", resourceCulture);
        internal static string A_B_Loss => ResourceManager.GetString("A_B_Loss", resourceCulture);
        internal static string A_Orl => ResourceManager.GetString("A_Orl", resourceCulture);
        internal static string AcquisitionStatus => ResourceManager.GetString("AcquisitionStatus", resourceCulture);
        internal static string ActivityBarMsg => ResourceManager.GetString("ActivityBarMsg", resourceCulture);
        internal static string AnalysisVersion => ResourceManager.GetString("AnalysisVersion", resourceCulture);
        internal static string AnalysisVersionFmt => ResourceManager.GetString("AnalysisVersionFmt", resourceCulture);
        internal static string Average => ResourceManager.GetString("Average", resourceCulture);
        internal static string AverageLoss => ResourceManager.GetString("AverageLoss", resourceCulture);
        internal static string AverageLossWithUnit => ResourceManager.GetString("AverageLossWithUnit", resourceCulture);
        internal static string B_A_Loss => ResourceManager.GetString("B_A_Loss", resourceCulture);
        internal static string B_Orl => ResourceManager.GetString("B_Orl", resourceCulture);
        internal static string BidirectionalLoss => ResourceManager.GetString("BidirectionalLoss", resourceCulture);
        internal static string CONFIGURATION_NAME => ResourceManager.GetString("CONFIGURATION_NAME", resourceCulture);
        internal static string CONFIG_DIALOG_DESCRIPTION => ResourceManager.GetString("CONFIG_DIALOG_DESCRIPTION", resourceCulture);
        internal static string CONFIG_DIALOG_FILE_NAME => ResourceManager.GetString("CONFIG_DIALOG_FILE_NAME", resourceCulture);
        internal static string Cancel => ResourceManager.GetString("Cancel", resourceCulture);
        internal static string ConfirmFileReplacement => ResourceManager.GetString("ConfirmFileReplacement", resourceCulture);
        internal static string ConnectorLoss => ResourceManager.GetString("ConnectorLoss", resourceCulture);
        internal static string Connector_First => ResourceManager.GetString("Connector_First", resourceCulture);
        internal static string Connector_Last => ResourceManager.GetString("Connector_Last", resourceCulture);
        internal static string CopyGenericError => ResourceManager.GetString("CopyGenericError", resourceCulture);
        internal static string Copy_ContextMenu => ResourceManager.GetString("Copy_ContextMenu", resourceCulture);
        internal static string Custom => ResourceManager.GetString("Custom", resourceCulture);
        internal static string CustomPassFailThresholdsTitle => ResourceManager.GetString("CustomPassFailThresholdsTitle", resourceCulture);
        internal static string Custom_File => ResourceManager.GetString("Custom_File", resourceCulture);
        internal static System.Drawing.Bitmap Diagnosed => (System.Drawing.Bitmap)ResourceManager.GetObject("Diagnosed", resourceCulture);
        internal static string DiskFull => ResourceManager.GetString("DiskFull", resourceCulture);
        internal static string DynamicLinkLoss => ResourceManager.GetString("DynamicLinkLoss", resourceCulture);
        internal static string ExtraColumnWidth => ResourceManager.GetString("ExtraColumnWidth", resourceCulture);
        internal static System.Drawing.Bitmap Fail_Glossy_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("Fail_Glossy_32", resourceCulture);
        internal static string FasTestTable => ResourceManager.GetString("FasTestTable", resourceCulture);
        internal static string FiberAttenuation => ResourceManager.GetString("FiberAttenuation", resourceCulture);
        internal static string FiberID => ResourceManager.GetString("FiberID", resourceCulture);
        internal static string Fiber_Type => ResourceManager.GetString("Fiber_Type", resourceCulture);
        internal static string FileAccessDenied => ResourceManager.GetString("FileAccessDenied", resourceCulture);
        internal static string FileCantOpenBadFeatures => ResourceManager.GetString("FileCantOpenBadFeatures", resourceCulture);
        internal static string FullFileName => ResourceManager.GetString("FullFileName", resourceCulture);
        internal static string Identifiers => ResourceManager.GetString("Identifiers", resourceCulture);
        internal static string InvalidFile => ResourceManager.GetString("InvalidFile", resourceCulture);
        internal static string Invalid_ThresholdMessage => ResourceManager.GetString("Invalid_ThresholdMessage", resourceCulture);
        internal static string LblPredefinedThresholdText => ResourceManager.GetString("LblPredefinedThresholdText", resourceCulture);
        internal static string Length => ResourceManager.GetString("Length", resourceCulture);
        internal static string LinkDefinition => ResourceManager.GetString("LinkDefinition", resourceCulture);
        internal static string LinkLength => ResourceManager.GetString("LinkLength", resourceCulture);
        internal static string LinkLoss => ResourceManager.GetString("LinkLoss", resourceCulture);
        internal static string LoadGenericError => ResourceManager.GetString("LoadGenericError", resourceCulture);
        internal static string Loss => ResourceManager.GetString("Loss", resourceCulture);
        internal static string LossAverage => ResourceManager.GetString("LossAverage", resourceCulture);
        internal static string LossKm => ResourceManager.GetString("LossKm", resourceCulture);
        internal static string LossMargin => ResourceManager.GetString("LossMargin", resourceCulture);
        internal static string Loss_PowerUnit => ResourceManager.GetString("Loss_PowerUnit", resourceCulture);
        internal static string Loss_PowerUnitdbm => ResourceManager.GetString("Loss_PowerUnitdbm", resourceCulture);
        internal static string MAXIMUM_LINK_ORL => ResourceManager.GetString("MAXIMUM_LINK_ORL", resourceCulture);
        internal static string MINIMUM_LINK_ORL => ResourceManager.GetString("MINIMUM_LINK_ORL", resourceCulture);
        internal static string MaxLoss => ResourceManager.GetString("MaxLoss", resourceCulture);
        internal static string MaxLossKm => ResourceManager.GetString("MaxLossKm", resourceCulture);
        internal static string MaximumLinkLength => ResourceManager.GetString("MaximumLinkLength", resourceCulture);
        internal static string MaximumLinkLoss => ResourceManager.GetString("MaximumLinkLoss", resourceCulture);
        internal static string MaximumLoss => ResourceManager.GetString("MaximumLoss", resourceCulture);
        internal static string MeasurementInstruments => ResourceManager.GetString("MeasurementInstruments", resourceCulture);
        internal static string MeasurementJob => ResourceManager.GetString("MeasurementJob", resourceCulture);
        internal static string MeasurementLocation => ResourceManager.GetString("MeasurementLocation", resourceCulture);
        internal static string MeasurementOperators => ResourceManager.GetString("MeasurementOperators", resourceCulture);
        internal static string Measurement_ID => ResourceManager.GetString("Measurement_ID", resourceCulture);
        internal static string Message_Cannotfound => ResourceManager.GetString("Message_Cannotfound", resourceCulture);
        internal static string Message_ConfigNotapplied => ResourceManager.GetString("Message_ConfigNotapplied", resourceCulture);
        internal static string Message_DeleteConfirmation => ResourceManager.GetString("Message_DeleteConfirmation", resourceCulture);
        internal static string Message_FailToSaveFileInUse => ResourceManager.GetString("Message_FailToSaveFileInUse", resourceCulture);
        internal static string Message_FailtoSaveFile => ResourceManager.GetString("Message_FailtoSaveFile", resourceCulture);
        internal static string Message_NotValidConfigFile => ResourceManager.GetString("Message_NotValidConfigFile", resourceCulture);
        internal static string Message_OLTSApplicationThresholdsAppliedLight => ResourceManager.GetString("Message_OLTSApplicationThresholdsAppliedLight", resourceCulture);
        internal static string Message_OLTSApplicationThresholdsAppliedStandard => ResourceManager.GetString("Message_OLTSApplicationThresholdsAppliedStandard", resourceCulture);
        internal static string Message_ReadonlyConfigFile => ResourceManager.GetString("Message_ReadonlyConfigFile", resourceCulture);
        internal static string Message_SaveAsFileExist => ResourceManager.GetString("Message_SaveAsFileExist", resourceCulture);
        internal static string MinimumLinkLength => ResourceManager.GetString("MinimumLinkLength", resourceCulture);
        internal static string MinimumLinkLoss => ResourceManager.GetString("MinimumLinkLoss", resourceCulture);
        internal static string MinimumLoss => ResourceManager.GetString("MinimumLoss", resourceCulture);
        internal static string Modulation => ResourceManager.GetString("Modulation", resourceCulture);
        internal static string NetworkPathNotFound => ResourceManager.GetString("NetworkPathNotFound", resourceCulture);
        internal static string No => ResourceManager.GetString("No", resourceCulture);
        internal static string NoDataErrorForPM => ResourceManager.GetString("NoDataErrorForPM", resourceCulture);
        internal static string NoToAll => ResourceManager.GetString("NoToAll", resourceCulture);
        internal static string NoneThreshold => ResourceManager.GetString("NoneThreshold", resourceCulture);
        internal static string Not_Applicable => ResourceManager.GetString("Not_Applicable", resourceCulture);
        internal static string Note => ResourceManager.GetString("Note", resourceCulture);
        internal static string OK => ResourceManager.GetString("OK", resourceCulture);
        internal static string OKtoAll => ResourceManager.GetString("OKtoAll", resourceCulture);
        internal static string OLTSHeader => ResourceManager.GetString("OLTSHeader", resourceCulture);
        internal static string OPM_LOSS_MF => ResourceManager.GetString("OPM_LOSS_MF", resourceCulture);
        internal static string ORL => ResourceManager.GetString("ORL", resourceCulture);
        internal static string Olts => ResourceManager.GetString("Olts", resourceCulture);
        internal static string OltsFiles => ResourceManager.GetString("OltsFiles", resourceCulture);
        internal static System.Drawing.Bitmap OltsImage => (System.Drawing.Bitmap)ResourceManager.GetObject("OltsImage", resourceCulture);
        internal static string Olts_ORL => ResourceManager.GetString("Olts_ORL", resourceCulture);
        internal static string Opm_Loss_Filter => ResourceManager.GetString("Opm_Loss_Filter", resourceCulture);
        internal static System.Drawing.Bitmap Pass_Glossy_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("Pass_Glossy_32", resourceCulture);
        internal static string PathNotFound => ResourceManager.GetString("PathNotFound", resourceCulture);
        internal static string PathTooLong => ResourceManager.GetString("PathTooLong", resourceCulture);
        internal static string Polarity => ResourceManager.GetString("Polarity", resourceCulture);
        internal static string PolarityNorrazoPnP => ResourceManager.GetString("PolarityNorrazoPnP", resourceCulture);
        internal static string PolarityTypeA => ResourceManager.GetString("PolarityTypeA", resourceCulture);
        internal static string PolarityTypeB => ResourceManager.GetString("PolarityTypeB", resourceCulture);
        internal static string PolarityTypeC => ResourceManager.GetString("PolarityTypeC", resourceCulture);
        internal static string RT_Average => ResourceManager.GetString("RT_Average", resourceCulture);
        internal static string RT_FiberLength => ResourceManager.GetString("RT_FiberLength", resourceCulture);
        internal static string RT_ItuChannel => ResourceManager.GetString("RT_ItuChannel", resourceCulture);
        internal static string RT_LossAB => ResourceManager.GetString("RT_LossAB", resourceCulture);
        internal static string RT_LossBA => ResourceManager.GetString("RT_LossBA", resourceCulture);
        internal static string RT_MaxLoss => ResourceManager.GetString("RT_MaxLoss", resourceCulture);
        internal static string RT_MinLoss => ResourceManager.GetString("RT_MinLoss", resourceCulture);
        internal static string RT_ORLA => ResourceManager.GetString("RT_ORLA", resourceCulture);
        internal static string RT_ORLB => ResourceManager.GetString("RT_ORLB", resourceCulture);
        internal static string RT_Ref => ResourceManager.GetString("RT_Ref", resourceCulture);
        internal static string RT_RefAB => ResourceManager.GetString("RT_RefAB", resourceCulture);
        internal static string RT_RefBA => ResourceManager.GetString("RT_RefBA", resourceCulture);
        internal static string RT_ReferenceMethod => ResourceManager.GetString("RT_ReferenceMethod", resourceCulture);
        internal static string RT_WaveLength => ResourceManager.GetString("RT_WaveLength", resourceCulture);
        internal static string RT_Worst => ResourceManager.GetString("RT_Worst", resourceCulture);
        internal static string RT_ft => ResourceManager.GetString("RT_ft", resourceCulture);
        internal static string RT_kft => ResourceManager.GetString("RT_kft", resourceCulture);
        internal static string RT_km => ResourceManager.GetString("RT_km", resourceCulture);
        internal static string RT_m => ResourceManager.GetString("RT_m", resourceCulture);
        internal static string RT_mi => ResourceManager.GetString("RT_mi", resourceCulture);
        internal static string ReferenceDateTime => ResourceManager.GetString("ReferenceDateTime", resourceCulture);
        internal static string Results => ResourceManager.GetString("Results", resourceCulture);
        internal static string SaveGenericError => ResourceManager.GetString("SaveGenericError", resourceCulture);
        internal static string SaveIoError => ResourceManager.GetString("SaveIoError", resourceCulture);
        internal static string SavingFileWarningMsg => ResourceManager.GetString("SavingFileWarningMsg", resourceCulture);
        internal static string Selected_Wavelengths => ResourceManager.GetString("Selected_Wavelengths", resourceCulture);
        internal static string SpliceLoss => ResourceManager.GetString("SpliceLoss", resourceCulture);
        internal static string StandardThresholdDetails => ResourceManager.GetString("StandardThresholdDetails", resourceCulture);
        internal static string StatusFail => ResourceManager.GetString("StatusFail", resourceCulture);
        internal static string StatusPass => ResourceManager.GetString("StatusPass", resourceCulture);
        internal static string Summary => ResourceManager.GetString("Summary", resourceCulture);
        internal static string TCVerification => ResourceManager.GetString("TCVerification", resourceCulture);
        internal static string TCVerificationAB => ResourceManager.GetString("TCVerificationAB", resourceCulture);
        internal static string TCVerificationBA => ResourceManager.GetString("TCVerificationBA", resourceCulture);
        internal static string TEST_METHOD => ResourceManager.GetString("TEST_METHOD", resourceCulture);
        internal static string TestCord => ResourceManager.GetString("TestCord", resourceCulture);
        internal static string TestCordToFut => ResourceManager.GetString("TestCordToFut", resourceCulture);
        internal static string TestCordToTestCord => ResourceManager.GetString("TestCordToTestCord", resourceCulture);
        internal static string TestCordVerification => ResourceManager.GetString("TestCordVerification", resourceCulture);
        internal static string TestParameters => ResourceManager.GetString("TestParameters", resourceCulture);
        internal static string TestSettings => ResourceManager.GetString("TestSettings", resourceCulture);
        internal static string TestUnits => ResourceManager.GetString("TestUnits", resourceCulture);
        internal static string ThreeCordRefToRefGrade => ResourceManager.GetString("ThreeCordRefToRefGrade", resourceCulture);
        internal static string ThresholdGridTitle => ResourceManager.GetString("ThresholdGridTitle", resourceCulture);
        internal static string ThresholdTabName => ResourceManager.GetString("ThresholdTabName", resourceCulture);
        internal static System.Drawing.Size ThresholdTab_DefaultButtonSize => (System.Drawing.Size)ResourceManager.GetObject("ThresholdTab_DefaultButtonSize", resourceCulture);
        internal static System.Drawing.Size ThresholdTab_Size => (System.Drawing.Size)ResourceManager.GetObject("ThresholdTab_Size", resourceCulture);
        internal static System.Drawing.Bitmap Thumbs_Down => (System.Drawing.Bitmap)ResourceManager.GetObject("Thumbs_Down", resourceCulture);
        internal static System.Drawing.Bitmap Thumbs_Up => (System.Drawing.Bitmap)ResourceManager.GetObject("Thumbs_Up", resourceCulture);
        internal static string UnidirPassFail => ResourceManager.GetString("UnidirPassFail", resourceCulture);
        internal static string Unknown => ResourceManager.GetString("Unknown", resourceCulture);
        internal static string Unspecified => ResourceManager.GetString("Unspecified", resourceCulture);
        internal static string Wavelengths => ResourceManager.GetString("Wavelengths", resourceCulture);
        internal static string Worst => ResourceManager.GetString("Worst", resourceCulture);
        internal static string WorstLoss => ResourceManager.GetString("WorstLoss", resourceCulture);
        internal static string WorstLossDB => ResourceManager.GetString("WorstLossDB", resourceCulture);
        internal static string Yes => ResourceManager.GetString("Yes", resourceCulture);
        internal static string YesToAll => ResourceManager.GetString("YesToAll", resourceCulture);
        internal static int defaultSettingsButtonLeft => (int)ResourceManager.GetObject("defaultSettingsButtonLeft", resourceCulture);
        internal static int defaultSettingsButtonTop => (int)ResourceManager.GetObject("defaultSettingsButtonTop", resourceCulture);
        internal static string iOLTS_REPORT => ResourceManager.GetString("iOLTS_REPORT", resourceCulture);
        internal static string oltsConfigurationFile => ResourceManager.GetString("oltsConfigurationFile", resourceCulture);
    }
}
