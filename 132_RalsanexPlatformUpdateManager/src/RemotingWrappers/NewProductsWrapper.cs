/*
 * Exposes INewProducts to the UI by forwarding each call to the remote NewProducts service object.
 * The Remoting proxy is created once in the private constructor and shared through GetInstance. A
 * RemotingException in any member triggers HandleRemotingException, which tells the user, logs the
 * error and starts the application exit; the member then returns null or false.
 */
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;
using System;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Diagnostics;

namespace Ralsanex.Platform.UpdateManager.RemotingWrappers
{
    public class NewProductsWrapper : INewProducts
    {
        private static NewProductsWrapper _instance;
        private INewProducts m_newProducts;

        private NewProductsWrapper()
        {
            // The object URI passed to IpcConstants.GetObjectIpcUrl picks which published service
            // object the proxy talks to. It has to match the name under which the service
            // registers that object.
            m_newProducts = (INewProducts)Activator.GetObject(typeof(INewProducts), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.NewProducts") );
        }

        #region INewProducts Members

        public IBaseLineInformation[] GetAllBaseLineInformation(bool checkCompliance)
        {
            try
            {
                return m_newProducts.GetAllBaseLineInformation(checkCompliance);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        public IBaseLineInformation[] GetBaseLinesNewProducts()
        {
            try
            {
                return m_newProducts.GetBaseLinesNewProducts();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        /// <summary>
        /// All three arguments go to the service unchanged; this wrapper does no filtering of its
        /// own.
        /// </summary>
        public IProductInformation[] GetAllSoftwareProductNew(bool getAll, int baseLineVersion, bool checkCompliance)
        {
            try
            {
                return m_newProducts.GetAllSoftwareProductNew(getAll, baseLineVersion, checkCompliance);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        /// <summary>
        /// Returns false both when the service reports false and when the remote call fails.
        /// </summary>
        public bool GetIsProductCompatible()
        {

            try
            {
                return m_newProducts.GetIsProductCompatible();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return false;
        }

        #endregion INewProducts Members

        private void HandleRemotingException(RemotingException ex)
        {
            MessageBox.Show(Resources.UMService_ServiceErrorMessage, Resources.UMService_ServiceErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
            Application.Exit();
        }

        /// <summary>
        /// Returns one shared wrapper, created on the first call.
        /// </summary>
        public static INewProducts GetInstance()
        {
            if (_instance == null)
            {
                _instance = new NewProductsWrapper();
            }
            return _instance;
        }
    }
}
