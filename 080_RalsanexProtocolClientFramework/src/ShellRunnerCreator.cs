using System;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Client.Framework.Types;
using Castle.MicroKernel;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Implements the basic features of a shell runner creator.<br/>
    /// Provides an IWindsorInstaller abstract property that allows concretization of the Install method.<br/>
    /// This IWindsorInstaller is mandatory to install a IShellRunner.
    /// </summary>
    /// <typeparam name="TAppInfo">Application information.</typeparam>
    public abstract class ShellRunnerCreator<TAppInfo, TProgContext>
        where TAppInfo : IApplicationInfo
        where TProgContext : IProgramContext<TAppInfo>
    {
        /// <summary>
        /// Obtains the proxy assembly information.
        /// </summary>
        /// <param name="appInfo">The application information used to build the information.</param>
        /// <returns>The proxy assembly information.</returns>
        protected abstract ProxyAssemblyInformation GetProxyAssemblyInformation(TAppInfo appInfo);


        /// <summary>
        /// Represents the save paths of the proxy assemblies.
        /// </summary>
        protected class ProxyAssemblyInformation
        {
            /// <summary>
            /// The save path for proxies assembly.
            /// </summary>
            public string SavePath { get; set; }

            /// <summary>
            /// The file version to use when persisting.
            /// </summary>
            public string AssemblyFileVersion { get; set; }

            /// <summary>
            /// The product name to use when persisting.
            /// </summary>
            public string AssemblyProductName { get; set; }
        }


        /// <summary>
        /// Must also implement IContextualInstaller; Create casts it without a check.
        /// </summary>
        private IShellRunnerInstaller<TAppInfo> Installer { get; set; }

        private IWorkContext WorkContext { get; set; }

        private ProxyFactory ProxyFactory { get; set; }


        protected ShellRunnerCreator(IShellRunnerInstaller<TAppInfo> installer)
        {
            Installer = installer;
        }

        #region IShellRunnerCreator

        /// <summary>
        /// A creator serves a single shell runner: once a work context exists, a second call throws
        /// until Release clears it.
        /// </summary>
        public IShellRunner<TAppInfo, TProgContext> Create(TProgContext programContext)
        {
            Guard.ThrowIfParamNotNull(WorkContext, "Creation can be called only once !!");
            
            var proxyInfo = GetProxyAssemblyInformation(programContext.ApplicationInfo);
            // The proxy factory is built first so the container's kernel uses it for every
            // component it creates.
            ProxyFactory = new ProxyFactory("Ralsanex.Protocol.UI.Proxies",
                                            proxyInfo.SavePath,
                                            proxyInfo.AssemblyFileVersion,
                                            proxyInfo.AssemblyProductName);
            var localWorkContext = new WindsorWorkContext(new WindsorWorkContextFactory(), new TypedFactoryFacility());
            localWorkContext.Container.Kernel.ProxyFactory = ProxyFactory;
            WorkContext = localWorkContext;

            (Installer as IContextualInstaller).SetWorkContext(WorkContext);
            // The installer gets the same proxy factory and the application info before Install
            // runs, so its registrations can use them.
            Installer.SetProxyGeneratorProvider(ProxyFactory);
            Installer.SetApplicationInformation(programContext.ApplicationInfo);
            WorkContext.Container().Install(Installer);

            return WorkContext.Container().Resolve<IShellRunner<TAppInfo, TProgContext>>();
        }

        /// <summary>
        /// The runner argument is only checked for null; disposing the work context tears down
        /// everything it resolved, after which Create may be called again.
        /// </summary>
        public void Release(IShellRunner<TAppInfo, TProgContext> shellRunner)
        {
            Guard.ThrowIfParamNull(shellRunner, "shellRunner");
            ((IDisposable)WorkContext).Dispose();
            WorkContext = null;
            ProxyFactory.Dispose();
            ProxyFactory = null;
        }
        #endregion
    }
}
