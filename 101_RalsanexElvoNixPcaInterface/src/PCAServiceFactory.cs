namespace Ralsanex.ElvoNix.Pca.Interface {
    using System.Globalization;
    using System.Windows.Forms;
    using Ralsanex.ElvoNix.Pca.Interface.UI;

    /// <summary>
    /// Class for creating the IPCAService implementation.
    /// </summary>
    public sealed class PCAServiceFactory : IPCAServiceFactory {

        #region IPCAServiceFactory Members

        /// <summary>
        /// Creates the change operator name form.
        /// </summary>
        /// <param name="pcaService">The pca service.</param>
        /// <returns>
        /// A new <see cref="Form"/> instance.
        /// </returns>
        public Form CreateChangeOperatorNameForm(IPCAService pcaService) {
            /// Create a new change operator name form.
            return new ChangeOperatorForm2(pcaService);
        }

        /// <summary>
        /// Creates the local PCA service.
        /// </summary>
        /// <returns>A new <see cref="IPCAService"/> instance.</returns>
        public IPCAService CreateLocalPcaService() {
            /// Get the local PCAService instance since it's
            /// not hosted by the platform.
            return PCAService.Instance;
        }

        /// <summary>
        /// Get the PCA Service instance that resides in a remote platform
        /// controlled by the specified IP address.
        /// </summary>
        /// <param name="ipaddress">IP address of the remote platform</param>
        /// <returns><see cref="IPCAService"/> instance that controls the remote platform</returns>
        public IPCAService GetPcaServiceFromRemotePlatform(string ipaddress) {
            /// The URL address of the Remote PCA Service as hosted in the remote platform
            string url = string.Format(CultureInfo.CurrentCulture,
                "http://{0}:67890//PCAService.rem", ipaddress);

            /// Create Client object that can handle remote PCA Service
            PCAClient client = new PCAClient(url);

            /// get the Remote PCA Service instance
            return client.RemoteService;
        }

        #endregion
    }
}
