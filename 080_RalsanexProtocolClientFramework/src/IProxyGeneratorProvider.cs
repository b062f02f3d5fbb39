using Castle.DynamicProxy;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides a shared proxy generator to the client services.
    /// </summary>
    public interface IProxyGeneratorProvider
    {
        /// <summary>
        /// Gets the shared proxy generator.
        /// </summary>
        ProxyGenerator ProxyGenerator { get; }
    }
}
