/*
 * Forwards ISettingsManager members to the remote SettingsManager service through one shared
 * Remoting proxy, including the HideEulaWindow, credential and SettingInfo properties. Every
 * property get and set is a separate remote round trip, so reading several properties costs one
 * call each. On RemotingException each member runs HandleRemotingException, which reports the
 * error and asks the application to exit. The member then falls back to a default: false, null or
 * an empty string, or a result flagged as failed for the service start and stop methods.
 */
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;
using System;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Diagnostics;

namespace Ralsanex.Platform.UpdateManager.RemotingWrappers
{
    public class SettingsWrapper : ISettingsManager
    {
        private static SettingsWrapper _instance;
        /// <summary>
        /// Proxy to the remote settings object. The constructor creates it once and every member
        /// uses it.
        /// </summary>
        private ISettingsManager m_setings;

        private SettingsWrapper()
        {
            m_setings = (ISettingsManager)Activator.GetObject(typeof(ISettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager") );
        }

        #region ISettingsManager Members

        /// <summary>
        /// False covers both a failed write reported by the service and a remoting failure.
        /// </summary>
        public bool WriteSettingEntry()
        {
            try
            {
                return m_setings.WriteSettingEntry();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return false;
        }

        /// <summary>
        /// Returns null after a remoting failure, so callers must check the result before using it.
        /// </summary>
        public ISettingsInfo ReadSettingEntry()
        {
            try
            {
                return m_setings.ReadSettingEntry();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        public bool IsToolBoxRunning()
        {
            try
            {
            return m_setings.IsToolBoxRunning();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return false;

        }

        /// <summary>
        /// On failure the caller gets a new ServiceExecutionResult that reports a failure, not
        /// null.
        /// </summary>
        public ServiceExecutionResult StopDorlerexServices()
        {
            try
            {
                return m_setings.StopDorlerexServices();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return new ServiceExecutionResult { IsOperationFailed = true };

        }

        public ServiceExecutionResult StartDorlerexServices()
        {
            try
            {
                return m_setings.StartDorlerexServices();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            // Like StopDorlerexServices, a failure gives a result with IsOperationFailed set, so
            // callers can read the flag without a null check.
            return new ServiceExecutionResult { IsOperationFailed = true };
        }

        /// <summary>
        /// Returns nothing, so after a remoting failure the caller only sees the error handler's
        /// message and the pending exit.
        /// </summary>
        public void RefreshPackageLocation(bool checkCompliance)
        {
            try
            {
                m_setings.RefreshPackageLocation(checkCompliance);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
        }

        /// <summary>
        /// Both accessors call the service. If the call fails, the getter falls back to false and
        /// the setter's value is lost.
        /// </summary>
        public bool HideEulaWindow
        {
            get
            {
                try
                {
                    return m_setings.HideEulaWindow;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
                return false;
            }
            set
            {
                try
                {
                    m_setings.HideEulaWindow = value;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
            }

        }
        /// <summary>
        /// On failure the getter falls back to String.Empty, not null. An empty value can therefore
        /// mean either no stored name or a remoting error.
        /// </summary>
        public string Username
        {
            get
            {
                try
                {
                    return m_setings.Username;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
                return String.Empty;
            }
            set
            {
                try
                {
                    m_setings.Username = value;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
            }

        }
        /// <summary>
        /// Same pattern as Username: each get or set is its own remote call, and a failed get gives
        /// String.Empty.
        /// </summary>
        public string Password
        {
            get
            {
                try
                {
                    return m_setings.Password;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
                return String.Empty;
            }
            set
            {
                try
                {
                    m_setings.Password = value;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
            }

        }
        /// <summary>
        /// Follows the Username pattern, with String.Empty as the fallback.
        /// </summary>
        public string Domain
        {
            get
            {
                try
                {
                    return m_setings.Domain;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
                return String.Empty;
            }
            set
            {
                try
                {
                    m_setings.Domain = value;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
            }

        }
        /// <summary>
        /// The getter returns the ISettingsInfo object sent by the service, or null on failure. The
        /// setter passes the given object to the service.
        /// </summary>
        public ISettingsInfo SettingInfo
        {
            get
            {
                try
                {
                    return m_setings.SettingInfo;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
                return null;
            }
            set
            {
                try
                {
                    m_setings.SettingInfo = value;
                }
                catch (RemotingException remEx)
                {
                    HandleRemotingException(remEx);
                }
            }
        }

        /// <summary>
        /// Sends the component array to the service as passed. A failure leaves no return value to
        /// check.
        /// </summary>
        public void AddServiceListToGSL(IWindowsServiceComponent[] serviceComponent)
        {
            try
            {
                m_setings.AddServiceListToGSL(serviceComponent);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
        }

        
        #endregion ISettingsManager Members

        /// <summary>
        /// Order matters here. The user sees the error first, then the event log entry is written,
        /// then Application.Exit asks the message loops to close; control then returns to the
        /// failing member.
        /// </summary>
        private void HandleRemotingException(RemotingException ex)
        {
            MessageBox.Show(Resources.UMService_ServiceErrorMessage, Resources.UMService_ServiceErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
            Application.Exit();
        }
        /// <summary>
        /// The first call builds the wrapper and its proxy; later calls return that same object.
        /// </summary>
        public static ISettingsManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SettingsWrapper();
            }
            return _instance;
        }
    }
}
