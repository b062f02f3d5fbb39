using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Interface for all platform supported by Catalog.
    /// </summary>
    public interface IPlatformService
    {
        /// <summary>
        /// Device Model name.
        /// </summary>
        String ModelName { get; }
        
        /// <summary>
        /// Used to access Platform specific data.
        /// </summary>
        IPlatform Platform { get; }

        /// <summary>
        /// Notification for Power off/on
        /// </summary>
        PowerNotification PowerNotification { get; }
    }
}
