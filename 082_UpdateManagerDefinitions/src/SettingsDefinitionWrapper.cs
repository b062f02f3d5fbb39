/*
 * Forwards each settings and service-control call to an ISettingsManager object reached over .NET
 * Remoting at an IPC URL, so this process works through a proxy rather than with the manager
 * itself. Every member wraps its remote call and catches RemotingException. On that failure it
 * shows an error box, writes an error entry to the event log, asks the application to exit, and
 * then still returns a fallback value: false, null, or a failed ServiceExecutionResult. One
 * wrapper, and so one proxy, is created on the first GetInstance call and shared by later callers.
 */
namespace UpdateManager.Definitions
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using UpdateManager.Definitions.Properties;

    public class SettingsDefinitionWrapper : ISettingsManager
    {
        /// <summary>
        /// Null until the first GetInstance call, which stores the one wrapper that later calls
        /// return.
        /// </summary>
        private static SettingsDefinitionWrapper _instance;
        private readonly ISettingsManager m_setings;

        private SettingsDefinitionWrapper()
        {
            // Activator.GetObject only builds a transparent proxy for the URL and does not contact
            // the server, so an unreachable manager shows up later as a RemotingException in the
            // first member that is called.
            m_setings = (ISettingsManager)Activator.GetObject(typeof(ISettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
        }

        public bool WriteSettingEntry()
        {
            try
            {
                return m_setings.WriteSettingEntry();
            }
            catch (System.Runtime.Remoting.RemotingException ex)
            {
                HandleRemotingException(ex);
            }
            // Reached only after HandleRemotingException. Application.Exit does not end this call,
            // so the caller still receives false.
            return false;
        }

        public ISettingsInfo ReadSettingEntry()
        {
            try
            {
                return m_setings.ReadSettingEntry();
            }
            catch (System.Runtime.Remoting.RemotingException ex)
            {
                HandleRemotingException(ex);
            }
            // Callers get null here when the remote read fails, so they must handle a missing
            // settings object.
            return null;
        }

        public bool IsToolBoxRunning()
        {
            try
            {
                return m_setings.IsToolBoxRunning();
            }
            catch (System.Runtime.Remoting.RemotingException ex)
            {
                HandleRemotingException(ex);
            }
            return false;
        }

        public ServiceExecutionResult StopDorlerexServices()
        {
            try
            {
                return m_setings.StopDorlerexServices();
            }
            catch (System.Runtime.Remoting.RemotingException ex)
            {
                HandleRemotingException(ex);
            }
            // On failure a result that reports the failure is returned instead of null, so callers
            // can read it without a null check.
            return new ServiceExecutionResult { IsOperationFailed = true };
        }

        public ServiceExecutionResult StartDorlerexServices()
        {
            try
            {
                return m_setings.StartDorlerexServices();
            }
            catch (System.Runtime.Remoting.RemotingException ex)
            {
                HandleRemotingException(ex);
            }
            return new ServiceExecutionResult { IsOperationFailed = true };
        }

        public bool HideEulaWindow
        {
            get
            {
                try
                {
                    return m_setings.HideEulaWindow;
                }
                catch (System.Runtime.Remoting.RemotingException ex)
                {
                    HandleRemotingException(ex);
                }
                return false;
            }
            set
            {
                try
                {
                    // If the remote set fails, the value is not stored, and the caller learns of
                    // it only through the error box and the shutdown.
                    m_setings.HideEulaWindow = value;
                }
                catch (System.Runtime.Remoting.RemotingException ex)
                {
                    HandleRemotingException(ex);
                }
            }
        }

        public ISettingsInfo SettingInfo
        {
            get
            {
                try
                {
                    return m_setings.SettingInfo;
                }
                catch (System.Runtime.Remoting.RemotingException ex)
                {
                    HandleRemotingException(ex);
                }
                return null;
            }
            set
            {
                try
                {
                    m_setings.SettingInfo = value;
                }
                catch (System.Runtime.Remoting.RemotingException ex)
                {
                    HandleRemotingException(ex);
                }
            }
        }

        /// <summary>
        /// Shows the two resource messages on separate lines, logs only ex.Message as an error
        /// under the update manager's event source, then requests shutdown. Application.Exit closes
        /// the message loops after control returns, which is why every caller still returns a
        /// fallback.
        /// </summary>
        private void HandleRemotingException(System.Runtime.Remoting.RemotingException ex)
        {
            MessageBox.Show(
               Resources.UMService_ServiceErrorMessage +
               Environment.NewLine +
               Resources.UMService_ServiceErrorMessage1,
               Resources.UMService_ServiceErrorMessageHeader,
               MessageBoxButtons.OK,
               MessageBoxIcon.Hand);

            EventLog.WriteEntry(UpdateManagerConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);

            Application.Exit();
        }

        /// <summary>
        /// The first call builds the wrapper and its remoting proxy. Each later call returns that
        /// same instance without connecting again.
        /// </summary>
        public static ISettingsManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SettingsDefinitionWrapper();
            }
            return _instance;
        }
    }
}
