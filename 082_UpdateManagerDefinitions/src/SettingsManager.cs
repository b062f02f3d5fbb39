using System;
using System.Diagnostics;
using System.ServiceProcess;
using UpdateManager.Definitions.Properties;

namespace UpdateManager.Definitions
{
    //Provides Settings information for InProcess and CrossProcess use. 
    public sealed class SettingsManager : MarshalByRefObject, ISettingsManager
    {
        #region Constructor and Initializers

        //This is the list of services that need to be stopped before installing any package and restarted after successful deployment.
        public static string[] DorlerexStopServicesList =
            {
                UpdateManagerConstants.DORLEREXInstrumentControl,
                UpdateManagerConstants.DORLEREXKernosHost,
                UpdateManagerConstants.DORLEREXHanmSrv,
                UpdateManagerConstants.DORLEREXEventService,
                UpdateManagerConstants.DORLEREXSysDefModel,
                UpdateManagerConstants.EXFOF200Service,
                UpdateManagerConstants.F200Maintenance,
                "RalsanexTrialService"
            };

        public static string[] DorlerexStartServicesList =
            {
                UpdateManagerConstants.DORLEREXEventService,
                UpdateManagerConstants.DORLEREXHanmSrv,
                UpdateManagerConstants.DORLEREXKernosHost,
                UpdateManagerConstants.DORLEREXSysDefModel,
                UpdateManagerConstants.EXFOF200Service,
                UpdateManagerConstants.F200Maintenance,
                "RalsanexTrialService"
            };

        //object used for synchronization
        private static readonly object sync = new object();
        //Singleton SettingsManager
        private static SettingsManager m_instance;

        //Holder of the settings info data @SettingsInfo instance
        private ISettingsInfo m_SettingInfo;

        /// <summary>
        /// This property keeps the value of user Access Right as Administrator with User name and Password
        /// </summary>
        private string userName;
        /// <summary>
        /// This property keeps the value of user Access Right as Administrator with User name and Password
        /// </summary>
        private string password;
        /// <summary>
        /// This property keeps the value of user Access Right as Administrator with User name and Password
        /// </summary>
        private string domain;

        private readonly XmlManager xmlManager;

        /// <summary>
        /// Private Constructor to create a new instance of SettingsManager if the current instance is null
        /// </summary>
        private SettingsManager()
        {
            m_SettingInfo = new SettingsInfo();
            xmlManager = new XmlManager();
            m_instance = this;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion

        #region Manager Methods
        /// <summary>
        /// validates toolbox running state
        /// </summary>
        /// <returns>to check whether toolbox is running or not</returns>
        public bool IsToolBoxRunning()
        {
            Process[] runningToolboxProcess;
            if(XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2)
            {
                runningToolboxProcess = Process.GetProcessesByName("Ralsanex.Kernos.MiniShell");
            }
            else if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
            {
                runningToolboxProcess = Process.GetProcessesByName("Ralsanex.MiniToolbox");
            }
            else
            {
                runningToolboxProcess = Process.GetProcessesByName("ToolBox");
            }
            return runningToolboxProcess.Length > 0;
        }

        /// <summary>
        /// Stops the services that need to be Stopped before installing any package
        /// </summary>
        /// <returns></returns>
        public ServiceExecutionResult StopDorlerexServices()
        {
            ServiceExecutionResult retval = new ServiceExecutionResult();

            string[] filteredServicesList = xmlManager.GetServicesToStop();
            foreach (string servicename in filteredServicesList)
            {
                try
                {
                    if (!string.IsNullOrEmpty(servicename))
                    {
                        using (var currentService = new ServiceController())
                        {
                        ServiceControllerStatus serviceStatus;
                        try
                        {
                            currentService.ServiceName = servicename;
                            serviceStatus = currentService.Status;
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        switch(serviceStatus)
                        {
                            case ServiceControllerStatus.ContinuePending:
                                {
                                    currentService.WaitForStatus(ServiceControllerStatus.Running, UpdateManagerConstants.ServiceTimeoutSpan);
                                    currentService.Stop();
                                    currentService.WaitForStatus(ServiceControllerStatus.Stopped, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.Paused:
                                {
                                    currentService.Stop();
                                    currentService.WaitForStatus(ServiceControllerStatus.Stopped, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.PausePending:
                                {
                                    currentService.WaitForStatus(ServiceControllerStatus.Paused, UpdateManagerConstants.ServiceTimeoutSpan);
                                    currentService.Stop();
                                    currentService.WaitForStatus(ServiceControllerStatus.Stopped, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.Running:
                                {
                                    currentService.Stop();
                                    currentService.WaitForStatus(ServiceControllerStatus.Stopped, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.StartPending:
                                {
                                    currentService.WaitForStatus(ServiceControllerStatus.Running, UpdateManagerConstants.ServiceTimeoutSpan);
                                    currentService.Stop();
                                    currentService.WaitForStatus(ServiceControllerStatus.Stopped, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.StopPending:
                                currentService.WaitForStatus(ServiceControllerStatus.Stopped, UpdateManagerConstants.ServiceTimeoutSpan);
                                break;
                        }
                        }
                    }
                }
                catch (System.ServiceProcess.TimeoutException e)
                {
                    retval.IsOperationFailed = true;
                    retval.FailedServiceName = servicename;
                    LogEntry.LogInstance.WriteLogEntry(retval.FailedServiceName + " " + e.Message);
                    break;
                }
                catch (Exception e)
                {
                    retval.IsOperationFailed = true;
                    retval.FailedServiceName = servicename;
                    EventLogger.Error(e, "StopDorlerexServices");
                }
            }
            return retval;
        }
        
        /// <summary>
        /// Start the services that needs to be started after installing a package
        /// </summary>
        /// <returns></returns>
        public ServiceExecutionResult StartDorlerexServices()
        {
            var retval = new ServiceExecutionResult();
            string[] filteredServicesList = xmlManager.GetServicesToStart();
            
            foreach (string servicename in filteredServicesList)
            {
                try
                {
                    if (!string.IsNullOrEmpty(servicename))
                    {
                        using (var selectedService = new ServiceController())
                        {
                        selectedService.ServiceName = servicename;
                        ServiceControllerStatus serviceStatus;
                        try
                        {
                            selectedService.ServiceName = servicename;
                            serviceStatus = selectedService.Status;
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        switch(serviceStatus)
                        {
                            case ServiceControllerStatus.ContinuePending:
                                {
                                    selectedService.WaitForStatus(ServiceControllerStatus.Running, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.Paused:
                                {
                                    selectedService.Continue();
                                    selectedService.WaitForStatus(ServiceControllerStatus.Running, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.PausePending:
                                {
                                    selectedService.WaitForStatus(ServiceControllerStatus.Paused, UpdateManagerConstants.ServiceTimeoutSpan);
                                    selectedService.Continue();
                                    selectedService.WaitForStatus(ServiceControllerStatus.Running, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.StartPending:
                                {
                                    selectedService.WaitForStatus(ServiceControllerStatus.Running, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.Stopped:
                                {
                                    selectedService.Start();
                                    selectedService.WaitForStatus(ServiceControllerStatus.Running, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                            case ServiceControllerStatus.StopPending:
                                {
                                    selectedService.WaitForStatus(ServiceControllerStatus.Stopped, UpdateManagerConstants.ServiceTimeoutSpan);
                                    selectedService.Start();
                                    selectedService.WaitForStatus(ServiceControllerStatus.Running, UpdateManagerConstants.ServiceTimeoutSpan);
                                }
                                break;
                        }
                        }
                    }
                }
                catch (System.ServiceProcess.TimeoutException e)
                {
                    retval.IsOperationFailed = true;
                    retval.FailedServiceName = servicename;
                    LogEntry.LogInstance.WriteLogEntry(retval.FailedServiceName + " " + e.Message);
                    break;
                }
                catch (Exception e)
                {
                    EventLogger.Error(e, "StartDorlerexServices");
                }
            }

            return retval;
        }

        /// <summary>
        /// Refresh Package Location method which will be invoked once the new package installation completed.
        /// Method will get the latest version using public static property from XMLProductInformation
        /// Set the public holder list LocalRepository accordingly
        /// </summary>
        /// <param name="checkCompliance">If true, the list is refreshed by calling a soft procedure that doesn't call the UpdateManager Host.
        /// When false, the compliance check is executed comparing the products deployed on the machine against master list hold in THE UpdateManager Host.
        /// This List is then updated accordingly
        /// </param>
        public void RefreshPackageLocation(bool checkCompliance)
        {
            XMLProductInformation.RefreshpackageLocationList(checkCompliance);
        }

        /// <summary>
        ///     Appends new list to the GSL xml file.
        /// </summary>
        /// <param name="serviceComponent">GSL information of service component</param>
        private void AddServiceListToGSL(IWindowsServiceComponent serviceComponent)
        {
            if (serviceComponent != null)
            {
                try
                {
                    xmlManager.InsertServiceToGSL(serviceComponent);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Adds an array of Service Component Information to the GSL.xml file
        /// </summary>
        /// <param name="serviceComponents"></param>
        public void AddServiceListToGSL(IWindowsServiceComponent[] serviceComponents)
        {
            if (serviceComponents != null)
            {
                foreach (var item in serviceComponents)
                {
                    AddServiceListToGSL(item);
                }
            }
        }

        #endregion

        #region Settings Data
        /// <summary>
        /// Holder of the singleton instance
        /// </summary>
        public static SettingsManager Instance
        {
            get
            {
                if (m_instance == null)
                    //Thread Safety (note we use DCL as this is only needed until we have a single instance)
                    lock (sync)
                    {
                        if (m_instance == null)
                            m_instance = new SettingsManager();
                    }

                return m_instance;
            }
        }


        /// <summary>
        /// Holder of information about settings in the current SoftwareGateway Session
        /// </summary>
        public ISettingsInfo SettingInfo
        {
            get
            {
                return m_SettingInfo;
            }
            set
            {
                m_SettingInfo = value;
            }
        }

        /// <summary>
        /// Writes setting to the XML.
        /// </summary>
        /// <returns>False if settings save failed else true</returns>
        public bool WriteSettingEntry()
        {
            try
            {
                UpdateManagerMonitor.Instance.UpdateSoftwareDirectory(m_SettingInfo.SoftwarePackagePath);
                UpdateManagerMonitor.Instance.RaiseRefreshEvent();
                return xmlManager.writeSettings(m_SettingInfo);
            }
            catch
            {
                return false;
            }
        }

        public ISettingsInfo ReadSettingEntry()
        {
            m_SettingInfo = xmlManager.readSettings();
            m_SettingInfo.UserName = Username;
            m_SettingInfo.Password = Password;
            m_SettingInfo.DomainName = Domain;
            return m_SettingInfo;
        }

        /// <summary>
        /// This property keeps the value at runtime to hide EULA Window.
        /// </summary>      
        public bool HideEulaWindow
        {
            get
            {
                bool value = RegistryInfo.Instance.EULAHideValue;
                return value;
            }
            set
            {
                RegistryInfo.Instance.EULAHideValue = value;
            }
        }

        /// <summary>
        ///  This property keeps the value of UserName
        /// </summary>
        public string Username
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// This property keeps the value of Password
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// This property keeps the value of Domain name
        /// </summary>
        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        #endregion
    }
}
