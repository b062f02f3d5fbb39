using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;


namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API to perform shell client unit resources installation. This API must be implemented by the client application.
    /// </summary>
    /// <typeparam name="TAppInfo">The type of the application information that the user defined</typeparam>
    public interface IShellRunnerInstaller<TAppInfo>: IContextualInstaller where TAppInfo : IApplicationInfo
    {
        /// <summary>
        /// Sets the application information to be used during installation of the shell framework resources.
        /// </summary>
        /// <param name="appInfo">The application information to be used during installation.</param>
        void SetApplicationInformation(TAppInfo appInfo);

        /// <summary>
        /// Sets the proxy generator provider so that a shared proxy generator can be used by all client services.
        /// </summary>
        /// <param name="proxyGeneratorProvider">The provider that is used by services to share the proxy generator.</param>
        void SetProxyGeneratorProvider(IProxyGeneratorProvider proxyGeneratorProvider);
    }
}
