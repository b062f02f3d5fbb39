/*
 * Forwards product listing and export-package work to a remote IExportProduct object over IPC
 * remoting, through one lazily created shared instance. A RemotingException in any call shows an
 * error box, writes an event log entry and asks the application to exit. Methods that return a
 * result then return null.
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
    public class ExportProductWrapper : IExportProduct
    {
        private static ExportProductWrapper _instance;
        private IExportProduct m_expoertProducts;


        private ExportProductWrapper()
        {
            // Only a proxy is created here; the remote object is first contacted when one of the
            // methods below is called.
            m_expoertProducts = (IExportProduct)Activator.GetObject(typeof(IExportProduct), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.ExportProduct"));
        }

        #region IExportProduct Members
        public IProductInformation[] GetAllSoftwareProduct()
        {
            try
            {
                return m_expoertProducts.GetAllSoftwareProduct();
            }
            catch (RemotingException x)
            {
                HandleRemotingException(x);
            }
            return null;
        }

        /// <summary>
        /// Returns null after a remoting failure, so callers must check before reading the result.
        /// </summary>
        public ExportProductResult CreateExportPackage(string Destination, IProductInformation[] productInformation)
        {
            try
            {
                return m_expoertProducts.CreateExportPackage(Destination, productInformation);
            }
            catch (RemotingException x)
            {
                HandleRemotingException(x);
            }
            return null;
        }

        /// <summary>
        /// The void methods give no sign of a remoting failure beyond the message box and the exit
        /// request.
        /// </summary>
        public void UncompressExport(string PackagePath)
        {
            try
            {
                m_expoertProducts.UncompressExport(PackagePath);
            }
            catch (RemotingException x)
            {
                HandleRemotingException(x);
            }
        }

        public void AddToArchive(string zipFileName, string fileToAdd)
        {
            try
            {
                m_expoertProducts.AddToArchive(zipFileName, fileToAdd);
            }
            catch(RemotingException x)
            {
                HandleRemotingException(x);
            }
        }
        #endregion

        /// <summary>
        /// Every remoting failure in this wrapper ends here; other exception types are not caught
        /// and pass to the caller.
        /// </summary>
        private void HandleRemotingException(RemotingException ex)
        {
            MessageBox.Show(Resources.UMService_ServiceErrorMessage, Resources.UMService_ServiceErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
            Application.Exit();
        }

        /// <summary>
        /// The constructor runs once, on the first call; later calls return the same proxy wrapper.
        /// </summary>
        public static IExportProduct GetInstance()
        {
            if (_instance == null)
                _instance = new ExportProductWrapper();

            return _instance;
        }
    }
}
