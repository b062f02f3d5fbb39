using System;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API required for creating unit presentation supports providers instances.
    /// </summary>
    /// <remarks>
    /// This class cannot have any Unit presentation coupling in itself. It will be instantiated by Castle even if there is not Unit presentation 
    /// assemblies loaded. As a consequence, this type can use Presentation types only in methods signatures.
    /// </remarks>
    public interface IUnitPresentationSupportProviderFactory : IDisposable
    {
        /// <summary>
        /// Creates a unit presentation instance with the help of the support provider descriptor
        /// </summary>
        /// <param name="descriptor">the support provider descriptor</param>
        /// <returns>the unit presentation support provider instance</returns>
        IUnitPresentationSupportProvider Create(IUnitPresentationSupportProviderDescriptor descriptor);
    }
}
