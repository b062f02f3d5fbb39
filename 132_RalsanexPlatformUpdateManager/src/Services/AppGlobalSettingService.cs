/*
 * Holds the UI's shared application state in memory: settings copied from an ISettingsManager,
 * flags such as IsSettingsChanged and IsAutomationInProgress, the current baseline, a wizard
 * counter and credentials. The constructor stores the settings manager and calls GetSettings, so
 * the three stored values are loaded before any caller reads them. Its events can only be raised
 * through the public methods here, and subscribers run synchronously on the calling thread. Only
 * service start and stop, IsToolBoxRunning and GetSettings reach the settings manager; the other
 * properties just read and write local fields.
 */
using System;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager.Services
{
    /// <summary>
    /// Event Args for RefreshMainViewStatus event.
    /// </summary>
    public class RefreshStatusEventArg : EventArgs
    {
        /// <summary>
        /// Set once at construction: DisableRefreshView passes true and EnableRefreshView passes
        /// false.
        /// </summary>
        private readonly bool isRefreshDisabled;

        public RefreshStatusEventArg(bool isRefreshDisabled)
        {
            this.isRefreshDisabled = isRefreshDisabled;
        }

        public bool IsRefreshDisabled
        {
            get { return isRefreshDisabled; }
        }
    }

    internal class AppGlobalSettingService : IAppGlobalSettingService, ISettingsInfo
    {
        private readonly ISettingsManager settingManager;

        public AppGlobalSettingService(ISettingsManager setting)
        {
            settingManager = setting;
            wizardCount = 0;
            // Runs last so that settingManager is already set. It throws if the manager or its
            // SettingInfo is null.
            GetSettings();
        }

        #region Private Memeber Variables
        private bool isSettingsChanged;
        private bool isAutomationInProgress;
        private bool isSettingsCommitted;
        private int currentBaseline;
        private string softwarePackagePath;
        private bool showRecentProducts;
        private SettingType locationType;
        private int wizardCount;
        private bool dontshowEula;
        private bool isInCompatibleProductPresent;
        private IBaseLineInformation baseLineInformation;
        private string m_userName;
        private string m_password;
        private string m_domainName;
        private string removableDiskName;
        private bool isEulaAccept;
        #endregion

        #region Global Events
        public event MainViewRefreshEventHandler RefreshMainViewStatus;
        public event EventHandler RefreshMainView;
        public event EventHandler RefreshLoggerView;
        public event EventHandler ImportConfigurationEnableOK;
        public event ImportConfigurationHandler RequestImportConfiguration;
        #endregion

        #region Public Methods
        /// <summary>
        /// Raises RefreshMainViewStatus with IsRefreshDisabled set to true. With no subscribers the
        /// call does nothing.
        /// </summary>
        public void DisableRefreshView()
        {
            if (RefreshMainViewStatus != null)
            {
                RefreshMainViewStatus(new RefreshStatusEventArg(true));
            }
        }

        public void EnableRefreshView()
        {
            if (RefreshMainViewStatus != null)
            {
                RefreshMainViewStatus(new RefreshStatusEventArg(false));
            }

        }

        /// <summary>
        /// The raise methods check for null first, because invoking an event that has no handlers
        /// throws NullReferenceException.
        /// </summary>
        public void Fire_RefreshMainView()
        {
            if (RefreshMainView != null)
            {
                RefreshMainView(this, EventArgs.Empty);
            }
        }

        public void Fire_RefreshLoggerView()
        {
            if (RefreshLoggerView != null)
            {
                RefreshLoggerView(this, EventArgs.Empty);
            }
        }

        public void Fire_ImportConfigurationEnableOK()
        {
            if (ImportConfigurationEnableOK != null)
            {
                ImportConfigurationEnableOK(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wraps the file name in ImportConfigurationEventArgs, so handlers read it from
        /// ConfigurationFile.
        /// </summary>
        public void Fire_ImportConfiguration(string configurationFile)
        {
            if (RequestImportConfiguration != null)
            {
                RequestImportConfiguration(this, new ImportConfigurationEventArgs(configurationFile));
            }
        }

        /// <summary>
        /// Increments the count and returns the new value. From 0 it returns 1, and a following
        /// DecrementWizardCount returns 0. No lower or upper bound is enforced, so unmatched
        /// decrements make the count negative.
        /// </summary>
        public int IncrementWizardCount()
        {
            return wizardCount = wizardCount + 1;
        }

        public int DecrementWizardCount()
        {
            return wizardCount = wizardCount - 1;
        }

        /// <summary>
        /// Sets the count back to zero, whatever increments are still outstanding.
        /// </summary>
        public void ResetWizardCount()
        {
            wizardCount = 0;
        }
        

        #endregion

        #region Global Properties
        public int WizardCount
        {
            get { return wizardCount; }
        }

        /// <summary>
        /// Passes the call straight to the settings manager with no error handling here. The result
        /// object comes from the manager.
        /// </summary>
        public ServiceExecutionResult StartDorlerexServices()
        {
            return settingManager.StartDorlerexServices();
        }

        public ServiceExecutionResult StopDorlerexServices()
        {
            return settingManager.StopDorlerexServices();
        }

        public bool IsSettingsChanged
        {
            get { return isSettingsChanged; }
            set { isSettingsChanged = value; }
        }

        public bool IsSettingsCommitted
        {
            get { return isSettingsCommitted; }
            set { isSettingsCommitted = value; }
        }

        public bool IsAutomationInProgress
        {
            get { return isAutomationInProgress; }
            set { isAutomationInProgress = value; }
        }

        public IBaseLineInformation CurrentBaseLine
        {
            get { return baseLineInformation; }
            set { baseLineInformation = value; }
        }

        public int CurrentBaseLineVersion
        {
            get { return currentBaseline; }
            set { currentBaseline = value; }
        }

        public bool DontShowEULA
        {
            get { return dontshowEula; }
            set { dontshowEula = value; }
        }

        public string RemovableDiskName
        {
            get { return removableDiskName; }
            set { removableDiskName = value; }
        }

        public bool IsInCompatibleProductPresent
        {
            get { return isInCompatibleProductPresent; }
            set { isInCompatibleProductPresent = value; }
        }
        #endregion

        /// <summary>
        /// Copies LocationType, ShowRecentProducts and SoftwarePackagePath from
        /// settingManager.SettingInfo and clears IsSettingsChanged, so calling it again discards
        /// local edits to those three values. SettingInfo is read once per value, which with a
        /// remote manager means three separate round trips.
        /// </summary>
        public void GetSettings()
        {
            LocationType = settingManager.SettingInfo.LocationType;
            IsSettingsChanged = false;
            ShowRecentProducts = settingManager.SettingInfo.ShowRecentProducts;
            SoftwarePackagePath = settingManager.SettingInfo.SoftwarePackagePath;
        }

        public bool IsToolBoxRunning()
        {
            return settingManager.IsToolBoxRunning();
        }

        public string SoftwarePackagePath
        {
            get { return softwarePackagePath; }
            set { softwarePackagePath = value; }
        }

        public bool ShowRecentProducts
        {
            get { return showRecentProducts; }
            set { showRecentProducts = value; }
        }

        public SettingType LocationType
        {
            get { return locationType; }
            set { locationType = value; }
        }

        /// <summary>
        /// The credentials live only in these fields. GetSettings does not load them, and nothing
        /// here sends them to the settings manager.
        /// </summary>
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public string DomainName
        {
            get { return m_domainName; }
            set { m_domainName = value; }
        }

        #region IAppGlobalSettingService Members

        /// <summary>
        /// This flag is separate from DontShowEULA, and this class neither loads nor saves either
        /// flag through the settings manager.
        /// </summary>
        public bool IsEulaAccepted
        {
            get { return isEulaAccept; }
            set { isEulaAccept = value; }
        }
        #endregion
    }
}
