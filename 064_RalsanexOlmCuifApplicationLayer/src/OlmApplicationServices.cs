namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Olm application services
    /// </summary>
    internal static class OlmApplicationServices
    {
        /// <summary>
        /// Constant for appliction builder service
        /// </summary>
        private const string APPLICATION_BUILDER_SERVICE = "ApplicationBuilderService";

        /// <summary>
        /// Constant for help builder service
        /// </summary>
        private const string HELP_BUILDER_SERVICE = "HelpBuilderService";

        /// <summary>
        /// Constant for status strip message service
        /// </summary>
        private const string STATUS_STRIP_MESSAGE = "StatusStripMessage";

        /// <summary>
        /// Constant for OLM app model service 
        /// </summary>
        private const string APP_MODEL = "OLMAppModel";

        /// <summary>
        /// Constant for OLM app configuration model service 
        /// </summary>
        private const string APP_CONFIGURATION_MODEL = "OLMAppConfigurationModel";

        /// <summary>
        /// Constant for application information services
        /// </summary>
        private const string APPLICATION_INFO_SERVICES = "ApplicationInfoServices";

        /// <summary>
        /// Constant for OLM preference model services
        /// </summary>
        private const string PREFERENCE_MODEL = "OLMAppPrefModel";
        
        /// <summary>
        /// Constant for sound notification services
        /// </summary>
        private const string SOUND_NOTIFICATION_SERVICES = "SoundNotificationServices";

        /// <summary>
        /// Constant for file manager service
        /// </summary>
        private const string FILE_MANAGER_SERVICE = "FileManager";
        
        /// <summary>
        /// Constant for trial mode service
        /// </summary>
        private const string TRIAL_MODE_SERVICE = "TrialModeService";
        
        /// <summary>
        /// Constant for OTDR Bellcore operation
        /// </summary>
        private const string OTDR_BELLCORE_OPERATION = "OtdrBellcoreOperation";

        #region Internal properties

        /// <summary>
        /// Gets the file manager service.
        /// </summary>
        internal static string FileManagerService
        {
            // These names are the keys used to register and look up the services, so each one must
            // match between registration and lookup.
            get { return FILE_MANAGER_SERVICE; }
        }

        /// <summary>
        /// Gets the application info service.
        /// </summary>
        internal static string ApplicationInfoService
        {
            get { return APPLICATION_INFO_SERVICES; }
        } 

        /// <summary>
        /// Gets the application model service
        /// </summary>
        internal static string AppModelService
        {
            get { return APP_MODEL; }
        }

        /// <summary>
        /// Gets the preference model services
        /// </summary>
        internal static string AppPreferenceModelService
        {
            get { return PREFERENCE_MODEL; }
        }

        /// <summary>
        /// Gets the application builder service.
        /// </summary>
        internal static string ApplicationBuilderService
        {
            get { return APPLICATION_BUILDER_SERVICE; }
        }

        /// <summary>
        /// Gets the status strip message service.
        /// </summary>
        internal static string StatusStripMessage
        {
            get { return STATUS_STRIP_MESSAGE; }
        }

        /// <summary>
        /// Gets the help builder service.
        /// </summary>
        internal static string HelpBuilderService
        {
            get { return HELP_BUILDER_SERVICE; }
        }

        /// <summary>
        /// Gets the sound notification.
        /// </summary>
        internal static string SoundNotification
        {
            get { return SOUND_NOTIFICATION_SERVICES; }
        }

        /// <summary>
        /// Constant for trial mode service
        /// </summary>
        internal static string TrialModeService
        {
            get { return TRIAL_MODE_SERVICE; }
        }

        /// <summary>
        /// Gets the OTDR Bellcore operation service.
        /// </summary>
        internal static string OtdrBellcoreOperationService
        {
            get { return OTDR_BELLCORE_OPERATION; }
        }
        #endregion
    }
}
