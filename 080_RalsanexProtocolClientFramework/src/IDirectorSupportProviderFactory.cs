using System;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API required for creating director support provider instances.
    /// </summary>
    internal interface IDirectorSupportProviderFactory : IDisposable
    {
        /// <summary>
        /// Creates a director instance with the help of the support provider descriptor
        /// </summary>
        /// <param name="descriptor">the support provider descriptor</param>
        /// <returns>the director support provider instance</returns>
        IDirectorSupportProvider CreateDirectorSupportProvider(IDirectorSupportProviderDescriptor descriptor);
    }
}
