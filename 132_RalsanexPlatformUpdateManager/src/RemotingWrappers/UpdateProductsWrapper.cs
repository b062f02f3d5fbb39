/*
 * Forwards IUpdateProducts calls, such as version comparison and update lookups, to the remote
 * UpdateProducts service through one Remoting proxy created by the private constructor.
 * GetInstance supplies the single shared wrapper. Each member turns a RemotingException into the
 * common error report and exit request, then returns false or null.
 */
using UpdateManager.Definitions;
using System;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Ralsanex.Platform.UpdateManager.Properties;
using System.Diagnostics;

namespace Ralsanex.Platform.UpdateManager.RemotingWrappers
{
    public class UpdateProductsWrapper : IUpdateProducts
    {
        private static UpdateProductsWrapper _instance;
        private IUpdateProducts m_updateProducts;

        private UpdateProductsWrapper()
        {
            m_updateProducts = (IUpdateProducts)Activator.GetObject(typeof(IUpdateProducts), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.UpdateProducts") );
        }

        #region IUpdateProducts Members

        /// <summary>
        /// The comparison happens in the service, not here. A remoting failure returns false, which
        /// looks the same as "not higher".
        /// </summary>
        public bool IsVersionHigher(IProductVersion ProductVersion1, IProductVersion ProductVersion2)
        {
            try
            {
                return m_updateProducts.IsVersionHigher(ProductVersion1, ProductVersion2);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return false;
        }

        /// <summary>
        /// Passes checkCompliance through untouched and returns null after a remoting failure.
        /// </summary>
        public IBaseLineInformation[] GetAllBaseLine(bool checkCompliance)
        {
            try
            {
                return m_updateProducts.GetAllBaseLine(checkCompliance);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        public IBaseLineInformation[] GetBaseLinesForUpdates()
        {
            try
            {
                return m_updateProducts.GetBaseLinesForUpdates();
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        /// <summary>
        /// All three arguments reach the service unchanged. After a RemotingException the result is
        /// null rather than an empty array.
        /// </summary>
        public IProductInformation[] GetAllSoftwareProductUpdates(bool getAll, int baseLineVersion, bool checkCompliance)
        {
            try
            {
                return m_updateProducts.GetAllSoftwareProductUpdates(getAll, baseLineVersion, checkCompliance);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;

        }

        #endregion IUpdateProducts Members

        /// <summary>
        /// Shows the service error text from the resources in a modal box, logs the exception
        /// message under the update manager event source, then calls Application.Exit.
        /// </summary>
        private void HandleRemotingException(RemotingException ex)
        {
            MessageBox.Show(Resources.UMService_ServiceErrorMessage, Resources.UMService_ServiceErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
            Application.Exit();
        }

        /// <summary>
        /// Creates the wrapper on first use and keeps it in _instance for later calls.
        /// </summary>
        public static IUpdateProducts GetInstance()
        {
            if (_instance == null)
            {
                _instance = new UpdateProductsWrapper();
            }
            return _instance;
        }
  }

}
