namespace Ralsanex.ElvoNix.Pca.Interface {

    using System.Collections;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Http;
    using System.Runtime.Serialization.Formatters;

    /// <summary>
    /// Class for registering remote objects in inter-process communication (IPC)
    /// </summary>
    internal sealed class RemotingHelper {

        #region Public Methods

        /// <summary>
        /// Creates an HTTP server channel and register it to IPC framework.
        /// </summary>
        /// <remarks>
        /// HttpChannel uses the SOAP formatter by default.
        /// The binary format is more efficient and should be used.
        /// </remarks>
        /// <param name="name">The channel name.</param>
        /// <param name="port">The port number.</param>
        public static void RegisterHttpServerWithBinaryFormatters(string name, int port) {
            RegisterHttpServerWithBinaryFormatters(name,
				port,
				TypeFilterLevel.Full);
        }

		/// <summary>
		/// Creates an HTTP server channel and register it to IPC framework.
		/// </summary>
		/// <remarks>
		/// HttpChannel uses the SOAP formatter by default.
		/// The binary format is more efficient and should be used.
		/// </remarks>
		/// <param name="name">The channel name.</param>
		/// <param name="port">The port number.</param>
		/// <param name="level">The filter level used for the sink
		/// </param>
		public static void RegisterHttpServerWithBinaryFormatters(string name,
			int port, TypeFilterLevel level) {

            /// Create a dictionary to hold the channel name and port number.
            IDictionary d = new Hashtable();
            d["name"] = name;
            d["port"] = port;

            /// Create a formatter for the binary server format.
            IServerChannelSinkProvider s = new BinaryServerFormatterSinkProvider();
            ((BinaryServerFormatterSinkProvider)s).TypeFilterLevel = level;

            /// Create an HTTP server channel using the binary format and register it.
            HttpChannel h = new HttpChannel(
                d, new BinaryClientFormatterSinkProvider(), s);
            ChannelServices.RegisterChannel(h, false);
        }

        /// <summary>
        /// Creates an HTTP client channel and register it to IPC framework.
        /// </summary>
        /// <param name="name">The channel name.</param>
        public static void RegisterHttpClientWithBinaryFormatters(string name) {
			RegisterHttpClientWithBinaryFormatters(name,
				TypeFilterLevel.Full);
        }

		/// <summary>
		/// Creates an HTTP client channel and register it to IPC framework.
		/// </summary>
		/// <param name="name">The channel name.</param>
		/// <param name="level">The filter level used for the sink
		/// </param>
		public static void RegisterHttpClientWithBinaryFormatters(string name, TypeFilterLevel level) {

            /// Create a dictionary to hold the channel name and port number.
            /// We set the port number to zero.
            IDictionary d = new Hashtable();
            d["name"] = name;
            d["port"] = 0;

            /// Create a formatter for the binary server format.
            IServerChannelSinkProvider s = new BinaryServerFormatterSinkProvider();
            ((BinaryServerFormatterSinkProvider)s).TypeFilterLevel = level;

            /// Create an HTTP client channel using the binary format and register it.
            HttpChannel h = new HttpChannel(
                d, new BinaryClientFormatterSinkProvider(), s);
            ChannelServices.RegisterChannel(h, false);
        }

        #endregion

    }
}
