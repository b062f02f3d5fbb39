namespace Ralsanex.FastReporter.Instrument.Properties
{
    /// <summary>
    /// The resources of the instrument part (Resources.resx beside this file), read through their resource manager;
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
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.Instrument.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Advanced => ResourceManager.GetString("Advanced", resourceCulture);
        public static string CsvFilter => ResourceManager.GetString("CsvFilter", resourceCulture);
        public static string DefaultJobName => ResourceManager.GetString("DefaultJobName", resourceCulture);
        public static string Delete => ResourceManager.GetString("Delete", resourceCulture);
        public static System.Drawing.Bitmap DeleteImage => (System.Drawing.Bitmap)ResourceManager.GetObject("DeleteImage", resourceCulture);
        public static string DeletePassFailCriteria => ResourceManager.GetString("DeletePassFailCriteria", resourceCulture);
        public static string DeletePassFailCriteriaErrorMessage => ResourceManager.GetString("DeletePassFailCriteriaErrorMessage", resourceCulture);
        public static string DeletePassFailCriteriaMessage => ResourceManager.GetString("DeletePassFailCriteriaMessage", resourceCulture);
        public static string DownloadPassFailCriteriaDescription => ResourceManager.GetString("DownloadPassFailCriteriaDescription", resourceCulture);
        public static string DownloadPassFailCriteriaHeader => ResourceManager.GetString("DownloadPassFailCriteriaHeader", resourceCulture);
        public static string DownloadSupportPackageDescription => ResourceManager.GetString("DownloadSupportPackageDescription", resourceCulture);
        public static string ErrorMessageHeader => ResourceManager.GetString("ErrorMessageHeader", resourceCulture);
        public static string First => ResourceManager.GetString("First", resourceCulture);
        public static string ImportJobAllFilter => ResourceManager.GetString("ImportJobAllFilter", resourceCulture);
        public static string ImportJobsHeader => ResourceManager.GetString("ImportJobsHeader", resourceCulture);
        public static string InstrumentResultManagement => ResourceManager.GetString("InstrumentResultManagement", resourceCulture);
        public static string InvalidEntriesDetails => ResourceManager.GetString("InvalidEntriesDetails", resourceCulture);
        public static string InvalidEntriesMessage => ResourceManager.GetString("InvalidEntriesMessage", resourceCulture);
        public static string JobExists => ResourceManager.GetString("JobExists", resourceCulture);
        public static string JsonFilter => ResourceManager.GetString("JsonFilter", resourceCulture);
        public static string Last => ResourceManager.GetString("Last", resourceCulture);
        public static string Message_BasicMode => ResourceManager.GetString("Message_BasicMode", resourceCulture);
        public static string Message_BuiltInStandardUpdate => ResourceManager.GetString("Message_BuiltInStandardUpdate", resourceCulture);
        public static string Message_Connection_Error => ResourceManager.GetString("Message_Connection_Error", resourceCulture);
        public static string Message_CreateJobInvalidCustomPropertyValue => ResourceManager.GetString("Message_CreateJobInvalidCustomPropertyValue", resourceCulture);
        public static string Message_DeleteTestPointConfirmation => ResourceManager.GetString("Message_DeleteTestPointConfirmation", resourceCulture);
        public static string Message_Deleting => ResourceManager.GetString("Message_Deleting", resourceCulture);
        public static string Message_DeletingPassFailCriteria => ResourceManager.GetString("Message_DeletingPassFailCriteria", resourceCulture);
        public static string Message_Disconnected => ResourceManager.GetString("Message_Disconnected", resourceCulture);
        public static string Message_DownloadOneDriveFailure => ResourceManager.GetString("Message_DownloadOneDriveFailure", resourceCulture);
        public static string Message_DownloadResultFail => ResourceManager.GetString("Message_DownloadResultFail", resourceCulture);
        public static string Message_DownloadResultPartialFail => ResourceManager.GetString("Message_DownloadResultPartialFail", resourceCulture);
        public static string Message_Downloading => ResourceManager.GetString("Message_Downloading", resourceCulture);
        public static string Message_DownloadingPassFailCriteria => ResourceManager.GetString("Message_DownloadingPassFailCriteria", resourceCulture);
        public static string Message_DownloadingResults => ResourceManager.GetString("Message_DownloadingResults", resourceCulture);
        public static string Message_DuplicateTestPoints => ResourceManager.GetString("Message_DuplicateTestPoints", resourceCulture);
        public static string Message_EmptyJobName => ResourceManager.GetString("Message_EmptyJobName", resourceCulture);
        public static string Message_EmptyTestPointName => ResourceManager.GetString("Message_EmptyTestPointName", resourceCulture);
        public static string Message_ImportJobError => ResourceManager.GetString("Message_ImportJobError", resourceCulture);
        public static string Message_InvalidCsvJobTemplate => ResourceManager.GetString("Message_InvalidCsvJobTemplate", resourceCulture);
        public static string Message_InvalidCustomPropertyLabel => ResourceManager.GetString("Message_InvalidCustomPropertyLabel", resourceCulture);
        public static string Message_InvalidCustomPropertyValue => ResourceManager.GetString("Message_InvalidCustomPropertyValue", resourceCulture);
        public static string Message_InvalidIdentifierLabel => ResourceManager.GetString("Message_InvalidIdentifierLabel", resourceCulture);
        public static string Message_InvalidIdentifierValue => ResourceManager.GetString("Message_InvalidIdentifierValue", resourceCulture);
        public static string Message_InvalidJobDefinition => ResourceManager.GetString("Message_InvalidJobDefinition", resourceCulture);
        public static string Message_InvalidJobName => ResourceManager.GetString("Message_InvalidJobName", resourceCulture);
        public static string Message_InvalidJson => ResourceManager.GetString("Message_InvalidJson", resourceCulture);
        public static string Message_InvalidSubTestType => ResourceManager.GetString("Message_InvalidSubTestType", resourceCulture);
        public static string Message_InvalidTestPointName => ResourceManager.GetString("Message_InvalidTestPointName", resourceCulture);
        public static string Message_InvalidTestType => ResourceManager.GetString("Message_InvalidTestType", resourceCulture);
        public static string Message_JobNameForbiddenCharacters => ResourceManager.GetString("Message_JobNameForbiddenCharacters", resourceCulture);
        public static string Message_MoreThan20JobsSelected => ResourceManager.GetString("Message_MoreThan20JobsSelected", resourceCulture);
        public static string Message_NewVersionAvailable => ResourceManager.GetString("Message_NewVersionAvailable", resourceCulture);
        public static string Message_NoConnectionLine1 => ResourceManager.GetString("Message_NoConnectionLine1", resourceCulture);
        public static string Message_NoConnectionLine2 => ResourceManager.GetString("Message_NoConnectionLine2", resourceCulture);
        public static string Message_NoCriteriaSelectedDelete => ResourceManager.GetString("Message_NoCriteriaSelectedDelete", resourceCulture);
        public static string Message_NoCriteriaSelectedDownload => ResourceManager.GetString("Message_NoCriteriaSelectedDownload", resourceCulture);
        public static string Message_NoDeviceFound => ResourceManager.GetString("Message_NoDeviceFound", resourceCulture);
        public static string Message_NoJobSelected => ResourceManager.GetString("Message_NoJobSelected", resourceCulture);
        public static string Message_NoJobSelectedToPush => ResourceManager.GetString("Message_NoJobSelectedToPush", resourceCulture);
        public static string Message_NoPackageSelected => ResourceManager.GetString("Message_NoPackageSelected", resourceCulture);
        public static string Message_PushJobError => ResourceManager.GetString("Message_PushJobError", resourceCulture);
        public static string Message_PushJobSuccess => ResourceManager.GetString("Message_PushJobSuccess", resourceCulture);
        public static string Message_ReceivingSoftwareData => ResourceManager.GetString("Message_ReceivingSoftwareData", resourceCulture);
        public static string Message_ReplaceImportJob => ResourceManager.GetString("Message_ReplaceImportJob", resourceCulture);
        public static string Message_ReplaceJob => ResourceManager.GetString("Message_ReplaceJob", resourceCulture);
        public static string Message_ReplacePassFailCriteria => ResourceManager.GetString("Message_ReplacePassFailCriteria", resourceCulture);
        public static string Message_ReplacePushJob => ResourceManager.GetString("Message_ReplacePushJob", resourceCulture);
        public static string Message_ServiceNotSupported => ResourceManager.GetString("Message_ServiceNotSupported", resourceCulture);
        public static string Message_Sleep => ResourceManager.GetString("Message_Sleep", resourceCulture);
        public static string Message_SoftwareUpToDate => ResourceManager.GetString("Message_SoftwareUpToDate", resourceCulture);
        public static string Message_SoftwareUpdate => ResourceManager.GetString("Message_SoftwareUpdate", resourceCulture);
        public static string Message_SoftwareUpdateCompleted => ResourceManager.GetString("Message_SoftwareUpdateCompleted", resourceCulture);
        public static string Message_SoftwareUpdateFail => ResourceManager.GetString("Message_SoftwareUpdateFail", resourceCulture);
        public static string Message_StartingSoftwareUpdate => ResourceManager.GetString("Message_StartingSoftwareUpdate", resourceCulture);
        public static string Message_TestPointNameForbiddenCharacters => ResourceManager.GetString("Message_TestPointNameForbiddenCharacters", resourceCulture);
        public static string Message_TooManyCustomProperties => ResourceManager.GetString("Message_TooManyCustomProperties", resourceCulture);
        public static string Message_TooManyIdentifiers => ResourceManager.GetString("Message_TooManyIdentifiers", resourceCulture);
        public static string Message_TooManyTestPoints => ResourceManager.GetString("Message_TooManyTestPoints", resourceCulture);
        public static string Message_TotalJobsMoreThan20 => ResourceManager.GetString("Message_TotalJobsMoreThan20", resourceCulture);
        public static string Message_UpdateSuccess => ResourceManager.GetString("Message_UpdateSuccess", resourceCulture);
        public static string Message_UpdatingSoftware => ResourceManager.GetString("Message_UpdatingSoftware", resourceCulture);
        public static string Message_ZeroTestPoint => ResourceManager.GetString("Message_ZeroTestPoint", resourceCulture);
        public static System.Drawing.Bitmap NoConnection => (System.Drawing.Bitmap)ResourceManager.GetObject("NoConnection", resourceCulture);
        public static string Preview_TooManyTestPoints => ResourceManager.GetString("Preview_TooManyTestPoints", resourceCulture);
        public static string PushJob => ResourceManager.GetString("PushJob", resourceCulture);
        public static string SequenceErrorMessage => ResourceManager.GetString("SequenceErrorMessage", resourceCulture);
        public static string ShareWithDorlerex => ResourceManager.GetString("ShareWithDorlerex", resourceCulture);
        public static string ShowLess => ResourceManager.GetString("ShowLess", resourceCulture);
        public static string ShowMore => ResourceManager.GetString("ShowMore", resourceCulture);
        public static string SupportPackagesDownload => ResourceManager.GetString("SupportPackagesDownload", resourceCulture);
        public static string TotalCount => ResourceManager.GetString("TotalCount", resourceCulture);
        public static System.Drawing.Bitmap UpToDate => (System.Drawing.Bitmap)ResourceManager.GetObject("UpToDate", resourceCulture);
        public static System.Drawing.Bitmap UpdatePossible => (System.Drawing.Bitmap)ResourceManager.GetObject("UpdatePossible", resourceCulture);
        public static string UploadPassFailCriteriaHeader => ResourceManager.GetString("UploadPassFailCriteriaHeader", resourceCulture);
    }
}
