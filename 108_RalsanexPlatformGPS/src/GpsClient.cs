using System;

using Ralsanex.Platform;

namespace Ralsanex.Platform.GPS
{
    /// <summary>
    /// Client for the local GPS service over .NET Remoting IPC. Every public method connects lazily
    /// before its remote call.
    /// </summary>
    public class GpsClient
    {
        private const string IpcChannelName = "RalsanexGpsChannel";
        private const string IpcChannelObject = "RalsanexGpsObject";
        private IGps gpsServer;
        private bool channelCreated;

        /// <summary>
        /// Initializes a new instance of the <see cref="GpsClient"/> class.
        /// </summary>
        public GpsClient()
        {
            channelCreated = false;
        }
        /// <summary>
        /// Gets the GPS Status
        /// </summary>
        /// <returns>GPS state value</returns>
        /// <exception cref="ServiceNotReachableException">The GPS service has exited or stoped</exception>
        public GpsState GetGpsStatus()
        {
            CreateChannel();
            return gpsServer.GetGpsStatus();
        }
        /// <summary>
        /// Gets the version of the GPS service as <see cref="System.Version" />
        /// </summary>
        /// <returns>GPS Service version</returns>
        /// <exception cref="ServiceNotReachableException">The GPS service has exited or stoped</exception>
        public Version GetServiceVersion()
        {
            CreateChannel();
            return gpsServer.GetVersion();
        }
        /// <summary>
        /// Gets the last know position.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ServiceNotReachableException">The GPS service has exited or stoped</exception>
        public Geocoordinate GetLastKnowPosition()
        {
            CreateChannel();
            return gpsServer.GetLastKnowPosition();
        }
        /// <summary>
        /// Asks the service to search for the receiver again. Fails with
        /// ServiceNotReachableException if the first connection cannot be made.
        /// </summary>
        public void ForceGpsDetection()
        {
            CreateChannel();
            gpsServer.ForceGpsDetection();
        }
        /// <summary>
        /// Creates the IPC channel
        /// </summary>
        private void CreateChannel()
        {
            // After the first success the proxy is reused. If the service stops later, remoting
            // errors reach callers unwrapped.
            if (!channelCreated)
            {
                // Activator.GetObject only builds a proxy and does not contact the service, so a
                // dead service goes unnoticed here.
                gpsServer = (IGps)Activator.GetObject(typeof(IGps), "ipc://RalsanexGpsChannel/RalsanexGpsObject");
                
                try
                {
                    // The first real remote call; calling GetVersion here makes an unreachable
                    // service fail now, wrapped in ServiceNotReachableException.
                    gpsServer.GetVersion();
                    // Set only after a successful round trip, so a failed attempt is retried on
                    // the next public call.
                    channelCreated = true;
                }
                catch (Exception ex)
                {
                    channelCreated = false;
                    throw new ServiceNotReachableException("Unable to create IPC channel", ex);
                }
            }
        }
    }
}
