using System;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Controller interface of the ISharedUIItem
    /// </summary>
    public interface ISharedUIItemController : IDisposable
    {
        /// <summary>
        /// Is called in order to connect this instance to the available Persistent or Un-persistent data
        /// </summary>
        void Connect();

        /// <summary>
        /// After being called, this object will disconnect data.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// True if this object is connected to Persistent or Un-persistent data, false if not.
        /// </summary>
        bool IsConnected { get; }
    }
}
