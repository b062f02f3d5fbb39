using System;
using System.Runtime.Remoting;

using Ralsanex.Platform.GPS;

namespace Ralsanex.Platform.GPS
{
    /// <summary>
    /// Numbers are fixed explicitly because the value crosses the process boundary to the service.
    /// </summary>
    public enum GpsState
    {
        /// <summary>
        ///  No GPS hardware detected
        /// </summary>
        GpsNotDetected = 0,
        /// <summary>
        /// GPS device is searching for Satellites..
        /// </summary>
        Searching = 1,
        /// <summary>
        /// GPS device is receiving coordinates.
        /// </summary>
        ReceicingCoordinates = 2
    }

    /// <summary>
    /// Contract for the remote object published by the GPS service. GpsClient reaches it through an
    /// IPC remoting proxy.
    /// </summary>
    public interface IGps
    {
        GpsState GetGpsStatus();
        Geocoordinate GetLastKnowPosition();
        Version GetVersion();
        void ForceGpsDetection();
    }
}
