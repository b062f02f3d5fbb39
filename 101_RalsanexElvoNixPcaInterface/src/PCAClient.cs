namespace Ralsanex.ElvoNix.Pca.Interface {

    using System;

    /// <summary>
    /// Class for handling remote objects.
    /// </summary>
    [Serializable]
    internal class PCAClient {

        /// <summary>
        /// Gets the remote service.
        /// </summary>
        /// <value>The remote service.</value>
        public IPCAService RemoteService {
            get {
                if (connected)
                    return m_service;
                else
                    return null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PCAClient"/> class.
        /// </summary>
        /// <param name="url">The PCA Service URL.</param>
        public PCAClient(string url) {

            /// remember the URL so it can add it to the IPC custom header
            m_url = url;

            /// Register interprocess communication channel for this client type.
            RemotingHelper.RegisterHttpClientWithBinaryFormatters("Client");

            /// Hook up the remote method with an implementation using a proxy.
            m_service = (IPCAService)_getSharedObjectUsingProxy();

            /// Mark the client as connected.
            connected = true;

        }

        /// <summary>
        /// Creates a <see cref="PCAProxy"/> object with the specified URL.
        /// </summary>
        /// <returns>A <see cref="PCAProxy"/> instance.</returns>
        private object _getSharedObjectUsingProxy() {
            return new PCAProxy(typeof(IPCAService), m_url).GetTransparentProxy();
        }

        /// <summary>
        /// The remote service.
        /// </summary>
        private IPCAService m_service;

        /// <summary>
        /// Indicates whether the client is connected.
        /// </summary>
        private bool connected;

        /// <summary>
        /// The PCA Service URL.
        /// </summary>
        private string m_url;

    }
}
