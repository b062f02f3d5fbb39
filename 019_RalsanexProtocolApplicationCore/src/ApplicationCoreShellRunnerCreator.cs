/*
 * Specializes the shell runner creator so that the proxy assembly details come from the client
 * application info: its data path, its build version and its short product name.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    internal sealed class ApplicationCoreShellRunnerCreator<TAppInfo, TProgContext> : ShellRunnerCreator<TAppInfo, TProgContext>
        where TAppInfo : IClientApplicationInfo
        where TProgContext : IProgramContext<TAppInfo>
    {
        public ApplicationCoreShellRunnerCreator(IShellRunnerInstaller<TAppInfo> installer)
            : base(installer)
        {
        }

        /// <summary>
        /// Reads all three values from appInfo and its ProductManifest, turning the build version
        /// into a string for the file version. A null appInfo or manifest therefore fails here with
        /// a null dereference.
        /// </summary>
        protected override ProxyAssemblyInformation GetProxyAssemblyInformation(TAppInfo appInfo)
        {
            return new ProxyAssemblyInformation
            {
                SavePath = appInfo.ApplicationDataPath,
                AssemblyFileVersion = appInfo.ProductManifest.BuildVersion.ToString(),
                AssemblyProductName = appInfo.ProductManifest.SoftwareProductShortName
            };
        }
    }
}
