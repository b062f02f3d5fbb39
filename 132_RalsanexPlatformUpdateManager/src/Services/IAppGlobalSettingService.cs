using System;
using System.ServiceProcess;
using UpdateManager.Definitions;
using UpdateManager.Automation;


namespace Ralsanex.Platform.UpdateManager.Services 
{
    /// <summary>
    /// Shared application settings and the events that coordinate views, wizards and services.
    /// </summary>
    public interface IAppGlobalSettingService : ISettingsInfo
    {
        /// <summary>
        /// This event will be used to propagate a refresh of the main view
        /// It has a status parameter indicating the completion status of the updation
        /// </summary>
        event MainViewRefreshEventHandler RefreshMainViewStatus;

        /// <summary>
        /// This event will be used to propagate a refresh of the main view
        /// </summary>
        event EventHandler RefreshMainView;

        /// <summary>
        /// This event will be used to propagate a refresh of the logger view
        /// </summary>
        event EventHandler RefreshLoggerView;

        /// <summary>
        /// Raised through Fire_ImportConfigurationEnableOK to enable the OK action of the import
        /// dialog.
        /// </summary>
        event EventHandler ImportConfigurationEnableOK;


        /// <summary>
        /// Raised through Fire_ImportConfiguration carrying the configuration file to import.
        /// </summary>
        event ImportConfigurationHandler RequestImportConfiguration;


        /// <summary>
        /// Each call returns a result object instead of throwing when a service fails to start or
        /// stop.
        /// </summary>
        ServiceExecutionResult StartDorlerexServices();
        ServiceExecutionResult StopDorlerexServices();

        /// <summary>
        /// IsSettingsChanged marks settings as edited; IsSettingsCommitted marks them as saved.
        /// </summary>
        bool IsSettingsChanged { get; set; }

        bool IsSettingsCommitted { get; set; }


        /// <summary>
        /// While automation runs, callers can use this flag to hold back actions that would
        /// conflict with it.
        /// </summary>
        bool IsAutomationInProgress { get; set; }


        bool IsEulaAccepted { get; set; }



        /// <summary>
        /// CurrentBaseLineVersion belongs with CurrentBaseLine and needs updating whenever the
        /// baseline changes.
        /// </summary>
        IBaseLineInformation CurrentBaseLine { get; set; }
        int CurrentBaseLineVersion { get; set; }
        /// <summary>
        /// Property used for maintaining DontShowEula flag set by user .
        /// </summary>
        bool DontShowEULA { get; set; }

        bool IsInCompatibleProductPresent { get; set; }

        /// <summary>
        /// Loads the settings into this service's properties.
        /// </summary>
        void GetSettings();

        bool IsToolBoxRunning();

        /// <summary>
        /// DisableRefreshView and EnableRefreshView bracket work during which main view refresh
        /// events are held back.
        /// </summary>
        void DisableRefreshView();

        void EnableRefreshView();

        void Fire_RefreshMainView();

        void Fire_RefreshLoggerView();

        void Fire_ImportConfigurationEnableOK();

        /// <summary>
        /// Carries the file name of the configuration that handlers of RequestImportConfiguration
        /// should import.
        /// </summary>
        void Fire_ImportConfiguration(string configurationFile);
        /// <summary>
        /// Adds 1 to the Wizard count and returns the count after increment.
        /// </summary>
        /// <returns></returns>
        int IncrementWizardCount();

        /// <summary>
        /// Subtracts 1 to the Wizard count and returns the count after Decrement.
        /// </summary>
        /// <returns></returns>
        int DecrementWizardCount();

        /// <summary>
        /// Resets the Wizard count to 0
        /// </summary>
        void ResetWizardCount();

        /// <summary>
        /// Returns the number of wizards (such as Install Wizard, Update wizard, etc.) currently running
        /// </summary>
        int WizardCount { get; }


        /// <summary>
        /// Name of the removable disk that was selected as the update source.
        /// </summary>
        string RemovableDiskName { get; set; }



    }
}
