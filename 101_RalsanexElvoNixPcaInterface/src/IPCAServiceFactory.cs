#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace Ralsanex.ElvoNix.Pca.Interface
{
    /// <summary>
    /// Defines the methods for creating a PCAService which enables
    /// PCA operator management
    /// </summary>
    public interface IPCAServiceFactory
    {
        /// <summary>
        /// Creates an IPCAService object from the local process
        /// </summary>
        IPCAService CreateLocalPcaService();

        /// <summary>
        /// Returns an IPCAService Service from a remote platform.
        /// This functionality requires that the PCA Operator Manager
        /// installation has been installed in both the remote platform 
        /// and the current platform 
        /// </summary>
        IPCAService GetPcaServiceFromRemotePlatform(String ipaddress);

        /// <summary>
        /// Creates a Change Operator Name form
        /// </summary>
        Form CreateChangeOperatorNameForm(IPCAService pcaService);
    }
}
