/*
 * Gives the UI an IManageConfiguration that forwards every call to the configuration service
 * through a .NET Remoting proxy reached over an IPC URL. GetInstance builds the single wrapper on
 * first use, and its constructor creates the proxy once, so all later calls share that proxy. Each
 * member calls the proxy inside a try block. On RemotingException it hands the exception to
 * HandleRemotingException and then returns null, false or nothing. Application.Exit does not stop
 * the calling thread, so callers still receive that default value and must tolerate it while the
 * application shuts down.
 */
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;
using System;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Diagnostics;

namespace Ralsanex.Platform.UpdateManager.RemotingWrappers
{
    public class ManageConfigurationWrapper : IManageConfiguration
    {
        /// <summary>
        /// Holds the one wrapper that GetInstance returns. It stays null until the first call.
        /// </summary>
        private static ManageConfigurationWrapper _instance;
        /// <summary>
        /// Transparent proxy to the remote object. Activator.GetObject does not contact the
        /// service, so an unreachable service first shows up as a RemotingException at the first
        /// member call.
        /// </summary>
        private IManageConfiguration m_manageConfiguration;

        private ManageConfigurationWrapper()
        {
            m_manageConfiguration = (IManageConfiguration)Activator.GetObject(typeof(IManageConfiguration), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.ManageConfiguration"));
        }

        #region IManageConfiguration Members

        /// <summary>
        /// Returns null if the remote call fails with RemotingException. Any other exception type
        /// from the proxy reaches the caller unchanged.
        /// </summary>
        public string[] GetAllConfigurations()
        {
            try
            {
                return m_manageConfiguration.GetAllConfigurations();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        /// <summary>
        /// Works like the parameterless overload and passes the baseline name and version through
        /// as given.
        /// </summary>
        public string[] GetAllConfigurations(string baseLineName, int baseLineVersion)
        {
            try
            {
                return m_manageConfiguration.GetAllConfigurations(baseLineName, baseLineVersion);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        /// <summary>
        /// On RemotingException the creation is not retried: the error handler runs and the method
        /// simply returns.
        /// </summary>
        public void CreateConfiguration(string productConfiguration)
        {
            try
            {
                m_manageConfiguration.CreateConfiguration(productConfiguration);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
        }

        public void RenameConfiguration(string originalConfiguration, string newConfiguration)
        {
            try
            {
                m_manageConfiguration.RenameConfiguration(originalConfiguration, newConfiguration);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
        }

        public void DeleteConfiguration(string configurationName)
        {
            try
            {
                m_manageConfiguration.DeleteConfiguration(configurationName);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
        }

        public IBaseLineInformation[] GetAllBaseLine()
        {
            try
            {
                return m_manageConfiguration.GetAllBaseLine();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        public IProductInformation[] GetAllSoftwareProduct(int baseLineVersion)
        {
            try
            {
                return m_manageConfiguration.GetAllSoftwareProduct(baseLineVersion);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        public IProductInformation[] GetCurrentSoftwareProducts()
        {
            try
            {
                return m_manageConfiguration.GetCurrentSoftwareProducts();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        /// <summary>
        /// There are two SaveConfiguration overloads, one taking ProductConfiguration[] and one
        /// taking ProductInformation[]. Each forwards to the matching overload on the proxy.
        /// </summary>
        public void SaveConfiguration(string configName, ProductConfiguration[] productConfigurations)
        {
            try
            {
                m_manageConfiguration.SaveConfiguration(configName, productConfigurations);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
        }

        public ResultLoadConfiguration LoadConfiguration(string configName)
        {
            try
            {
                return m_manageConfiguration.LoadConfiguration(configName);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        public void SaveConfiguration(string configName, ProductInformation[] productInformation)
        {
            try
            {
                m_manageConfiguration.SaveConfiguration(configName, productInformation);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
        }

        /// <summary>
        /// False can mean either that the service reported failure or that the call failed with
        /// RemotingException, so callers cannot tell the two apart from the value alone.
        /// </summary>
        public bool ExportConfiguration(string fileName, string configName, bool includePackages)
        {
            try
            {
                return m_manageConfiguration.ExportConfiguration(fileName, configName, includePackages);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return false;
        }

        public bool ImportConfiguration(string configurationName)
        {
            try
            {
                return m_manageConfiguration.ImportConfiguration(configurationName);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return false;
        }
        #endregion IManageConfiguration Members


        /// <summary>
        /// Shows a modal error box, which blocks until the user clicks OK. Then it writes the
        /// exception message to the Windows event log as an error and asks the application to exit.
        /// Application.Exit closes the message loops but returns here, so the calling member goes
        /// on to return its default.
        /// </summary>
        private void HandleRemotingException(RemotingException ex)
        {
            MessageBox.Show(Resources.UMService_ServiceErrorMessage, Resources.UMService_ServiceErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
            Application.Exit();
        }
        /// <summary>
        /// Creates the wrapper on the first call and returns the same instance afterwards. The
        /// private constructor makes this the only way to get one, and callers see it only through
        /// the interface.
        /// </summary>
        public static IManageConfiguration GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ManageConfigurationWrapper();
            }
            return _instance;
        }
    }
}
