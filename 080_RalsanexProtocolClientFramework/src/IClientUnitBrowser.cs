namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides common browsing capabilities for all services access.
    /// </summary>
    public interface IClientUnitBrowser
    {
        /// <summary>
        /// Gets the service access of the client unit.
        /// </summary>
        IClientUnitServiceAccess ServiceAccess { get; }

    }
}
