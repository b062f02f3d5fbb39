/*
 * Installs the application-wide services a shell runner resolves, into the Windsor container
 * passed to Install. Its interface setters must supply WorkContext, ApplicationInfo and
 * ProxyGeneratorProvider before Install, which registers their current values as they stand.
 * Install then registers resources, shell, director and scenario support providers with their
 * typed factories, and scans the concrete installer's assembly for descriptors and resource
 * managers. It finishes by calling InstallSplashScreen, InstallShellRunner and OnInstall, in that
 * order.
 */
using System;
using System.Collections.Generic;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    [CoverageExclude]
    public abstract class ShellRunnerInstaller<TAppInfo> : IShellRunnerInstaller<TAppInfo>
        where TAppInfo : IApplicationInfo
    {
        protected TAppInfo ApplicationInfo
        {
            get;
            private set;
        }

        private IWorkContext WorkContext
        {
            get;
            set;
        }

        private IProxyGeneratorProvider ProxyGeneratorProvider
        {
            get;
            set;
        }

        #region IWindsorInstaller Members

        void IWindsorInstaller.Install(IWindsorContainer container, IConfigurationStore store)
        {
            // Registers the ApplicationInfo instance under TAppInfo and every interface that type
            // implements, so it resolves through any of them.
            container.Register(Component.For(new List<Type>(typeof(TAppInfo).GetInterfaces()) { typeof(TAppInfo) }).Instance(ApplicationInfo));

            container.Register(Component.For<IProxyGeneratorProvider>().Instance(ProxyGeneratorProvider));
            container.Register(Component.For<IResourcesProvider, IResourcesPublisher>().ImplementedBy<ClientResourcesDatabase>());

            container.Register(Component.For<IShellSupportProvider>().ImplementedBy<ShellSupportProvider>().LifeStyle.Transient);
            container.Register(Component.For<IShellCreator>().ImplementedBy<ShellCreator>().DependsOn(Property.ForKey<IWorkContext>().Eq(WorkContext)));

            container.Register(Component.For<IShellRunnerFactory>().ImplementedBy<ShellRunnerFactory>());

            container.Register(Component.For<IDirectorSupportProviderBrowser>().ImplementedBy<DirectorSupportProviderDatabase>());
            container.Register(Component.For<IDirectorSupportProvider>().ImplementedBy<DirectorSupportProvider>().LifeStyle.Transient);
            // Windsor generates this factory's implementation; the providers it returns are
            // transient, so each call yields a new one.
            container.Register(Component.For<IDirectorSupportProviderFactory>().AsFactory());

            // Lets constructors that take a list, such as ScenarioManagerSupportProviderDatabase's
            // descriptor list, receive every registered component of the element type; true allows
            // an empty list when none are registered.
            container.Kernel.Resolver.AddSubResolver(new ListResolver(container.Kernel, true));

            // GetType() is the concrete subclass, so its own assembly is scanned, non-public types
            // included. Descriptors are registered under their base interface; resource managers
            // are registered under all of their interfaces.
            container.Register(Classes.FromAssemblyContaining(GetType()).IncludeNonPublicTypes()
                .BasedOn<IShellSupportProviderDescriptor>().WithService.Base()
                .OrBasedOn(typeof(IDirectorSupportProviderDescriptor)).WithService.Base()
                .OrBasedOn(typeof(IResourcesManager)).WithService.AllInterfaces());

            container.Register(Component.For<IScenarioManagerSupportProvider>().ImplementedBy<ScenarioManagerSupportProvider>().LifeStyle.Transient);
            container.Register(Component.For<IScenarioManagerSupportProviderFactory>().AsFactory());
            // Transient, so each resolve builds a new database and runs the factory again for
            // every descriptor.
            container.Register(Component.For<IScenarioManagerSupportProviderBrowser>().ImplementedBy<ScenarioManagerSupportProviderDatabase>().LifeStyle.Transient);

            container.Register(Component.For<IScenarioSupportProviderBrowser>().ImplementedBy<ScenarioSupportProviderDatabase>());

            // The selector gets the WorkContext current at Install time, which is why
            // SetWorkContext must come first.
            container.Register(Component.For<IUnitPresentationSupportProviderFactory>().AsFactory(c => c.SelectedWith(new UnitPresentationSupportProviderSelector(WorkContext))));

            InstallSplashScreen(WorkContext);
            InstallShellRunner(WorkContext);

            OnInstall(WorkContext);
        }

        protected abstract void InstallShellRunner(IWorkContext workContext);

        protected abstract void InstallSplashScreen(IWorkContext workContext);

        #endregion


        void IContextualInstaller.SetWorkContext(IWorkContext workContext)
        {
            WorkContext = workContext;
        }

        void IShellRunnerInstaller<TAppInfo>.SetApplicationInformation(TAppInfo appInfo)
        {
            // Throws on null, so Install always registers a real ApplicationInfo instance.
            Guard.ThrowIfParamNull(appInfo, "appInfo");
            ApplicationInfo = appInfo;
        }

        void IShellRunnerInstaller<TAppInfo>.SetProxyGeneratorProvider(IProxyGeneratorProvider proxyGeneratorProvider)
        {
            Guard.ThrowIfParamNull(proxyGeneratorProvider, "proxyGeneratorProvider");
            ProxyGeneratorProvider = proxyGeneratorProvider;
        }

        protected virtual void OnInstall(IWorkContext workContext)
        {
        }
    }
}
