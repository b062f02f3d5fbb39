using System;
using System.Net;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    /// <summary>
    /// Holds constants only; the private constructor prevents instances.
    /// </summary>
    public sealed class ProtocolDefinitions
    {
        /// <summary>
        /// Protocol version both peers must agree on.
        /// </summary>
        public const int Version = 1;


        /// <summary>
        /// The default port on which the main licensing service will listen on incoming
        /// connections. On the client side this would be the default destination port for
        /// messages sent to the licensing service.
        /// </summary>
        /// <remarks>
        /// This property exists primarily to support the less complex development scenario of having
        /// the client and service on the same physical machine. In this scenario different ports are
        /// used for the client and application access.
        /// </remarks>
        public const int DefaultServerPort = 45283;


        /// <summary>
        /// The default address of the licensing service on the client's network.
        /// </summary>
        public static readonly IPAddress DefaultServerAddress = IPAddress.Parse("127.0.0.1");


        private ProtocolDefinitions()
        {
        }
    }
}
