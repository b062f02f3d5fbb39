/*
 * Forwards IProductDependency queries from the UI to a remote service object through a single
 * Remoting proxy, held by the one instance that GetInstance hands out. Each query passes product
 * information across the process boundary and returns the service's array. After a
 * RemotingException it returns null, once HandleRemotingException has shown the error, logged it
 * and asked the application to exit.
 */
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;
using System;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Diagnostics;

namespace Ralsanex.Platform.UpdateManager.RemotingWrappers
{
    public class ProductDependencyWrapper : IProductDependency
    {
        private static ProductDependencyWrapper _instance;
        private IProductDependency m_productDependency;

        private ProductDependencyWrapper()
        {
            // The proxy binds to the object published as
            // "DorlerexUpdateManager.DeviceIdentification", so that service object must implement
            // IProductDependency or the calls will fail.
            m_productDependency = (IProductDependency)Activator.GetObject(typeof(IProductDependency), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.ProductDependency"));
        }

        #region IProductDependency Members
        /// <summary>
        /// Returns the service's dependency array for one product. The result is null after a
        /// remoting failure, so callers must check it before iterating.
        /// </summary>
        public IDependendProductinformation[] GetDependencyForCreateConfiguration(IProductInformation product)
        {
            try
            {
                return m_productDependency.GetDependencyForCreateConfiguration(product);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }
        #endregion IProductDependency Members

        /// <summary>
        /// Runs inside the catch block. The modal message box must be dismissed before the event
        /// log entry is written and Application.Exit is requested.
        /// </summary>
        private void HandleRemotingException(RemotingException ex)
        {
            MessageBox.Show(Resources.UMService_ServiceErrorMessage, Resources.UMService_ServiceErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
            Application.Exit();
        }
        public static IProductDependency GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ProductDependencyWrapper();
            }
            return _instance;
        }

        /// <summary>
        /// Sends the products array to the service as passed. Its elements must be serializable or
        /// MarshalByRefObject instances for Remoting to carry them.
        /// </summary>
        public IProductSetupAction[] GetDependencyForInstall(IProductInformation[] products)
        {
            try
            {
                return m_productDependency.GetDependencyForInstall(products);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }

        /// <summary>
        /// Works like GetDependencyForInstall but for removal, and also returns null on
        /// RemotingException.
        /// </summary>
        public IProductSetupAction[] GetDependencyForRemove(IProductInformation[] products)
        {
            try
            {
                return m_productDependency.GetDependencyForRemove(products);
            }
            catch (RemotingException remEx)
            {
                HandleRemotingException(remEx);
            }
            return null;
        }
    }
}
