/*
 * Forwards installed-product and baseline queries to a remote ICurrentProducts object reached over
 * IPC remoting, through one lazily created shared instance. Each method passes its call straight
 * to the proxy. On a RemotingException it shows an error box, logs the message to the event log
 * and asks the application to exit, then still returns null or false to its caller.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.ServiceProcess;
using System.Windows.Forms;
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager.RemotingWrappers
{
    public class CurrentProductsWrapper : ICurrentProducts
    {
        private static CurrentProductsWrapper _instance;
        private readonly ICurrentProducts m_currentProducts;


        private CurrentProductsWrapper()
        {
            // Activator.GetObject only builds a proxy for the IPC URL, so an unreachable service
            // shows up as a RemotingException on the first method call rather than here.
            m_currentProducts = (ICurrentProducts)Activator.GetObject(typeof(ICurrentProducts), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.ProductsInstalled"));
        }


        #region ICurrentProducts Members

        /// <summary>
        /// Makes the same remote call as GetCurrentBaseLineInformation.
        /// </summary>
        public IBaseLineInformation GetCurrentBaseLine()
        {
            try
            {
                return m_currentProducts.GetCurrentBaseLineInformation();
            }
            catch (RemotingException x)
            {
                HandleRemotingException(x);
            }
            // Reached only after HandleRemotingException, so callers get null when the remote call
            // fails.
            return null;
        }

        public IBaseLineInformation GetCurrentBaseLineInformation()
        {
            try
            {
                return m_currentProducts.GetCurrentBaseLineInformation();
            }
            catch (RemotingException x)
            {
                HandleRemotingException(x);
            }
            return null;
        }

        public IProductInformation[] GetCurrentSoftwaresProduct(bool checkCompliance)
        {
            try
            {
                return m_currentProducts.GetCurrentSoftwaresProduct(checkCompliance);
            }
            catch (RemotingException x)
            {
                HandleRemotingException(x);
            }
            return null;
        }

        public bool IsProductInstalled(IProductInformation productInformation)
        {
            try
            {
                return m_currentProducts.IsProductInstalled(productInformation);
            }
            catch (RemotingException x)
            {
                HandleRemotingException(x);
            }
            return false;
        }

        #endregion

        private void HandleRemotingException(RemotingException ex)
        {
            MessageBox.Show(Resources.UMService_ServiceErrorMessage, Resources.UMService_ServiceErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
            // Application.Exit asks the message loops to close and then returns, so control goes
            // back to the failing wrapper method, which returns its default value.
            Application.Exit();
        }

        /// <summary>
        /// Creates the wrapper on the first call and returns that same one afterwards, so every
        /// caller shares one proxy.
        /// </summary>
        public static ICurrentProducts GetInstance()
        {
            if (_instance == null)
                _instance = new CurrentProductsWrapper();

            return _instance;
        }
    }
}
