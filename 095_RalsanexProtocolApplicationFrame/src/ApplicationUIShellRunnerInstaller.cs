/*
 * Registers the shell's container components during app-core installation and then hands control
 * to hooks that derived installers can override. OnAppCoreInstall registers typed factories,
 * formatter and unit-presentation classes found in this assembly, the FTB1 main form configuration
 * and the in-process instrument creator, and only after that calls OnApplicationInstall.
 * OnInstallShellRunner does nothing but forward to OnApplicationInstallShellRunner. Both overrides
 * are sealed, so a subclass can extend installation only through the two virtual hooks.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.Configuration;


namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageExcludeAttribute]
    public abstract class ApplicationUIShellRunnerInstaller<TAppInfo> : ApplicationCoreUIShellRunnerInstaller<TAppInfo>
        where TAppInfo : IClientApplicationInfo
    {

        #region IWindsorInstaller Overriden Members
        /// <summary>
        /// Sealed so that the shell registrations below always run first; derived-class
        /// registrations made in OnApplicationInstall are added to the same container afterwards.
        /// </summary>
        protected sealed override void OnAppCoreInstall(IWorkContext workContext)
        {
            // NORMAL Shell installation part for FTB1...
            workContext.Container().Register(AllTypedFactories.FromThisAssembly()
                                                .IncludeNonPublicTypes()
                                                .BasedOn<ITypedFactory>()
                                                );

            // One registration covers three interface families: each non-public or public class
            // implementing any of them is exposed under its interface. The transient lifestyle
            // applies to every match, so each resolve gets a new instance.
            workContext.Container().Register(
                Classes.FromThisAssembly()
                    .IncludeNonPublicTypes()
                    .BasedOn<IDbObjectBinaryFormatter>()
                    .WithService.FromInterface()
                    .OrBasedOn(typeof(IDbObjectTextFormatter))
                    .WithService.FromInterface()
                    .OrBasedOn(typeof(IUnitPresentationSupportProvider))
                    .WithService.FromInterface()
                    .Configure(component => component.LifestyleTransient())
            );

            // A fixed implementation is bound here rather than picked up by scanning.
            workContext.Container().Register(
                Component.For<IMainFormConfiguration>().ImplementedBy<Ftb1MainFormConfiguration>()
                );

            workContext.Container().Register(
                    Component.For<IInstrumentCreator<ILocalInProcClientApplicationInfo>>().ImplementedBy<LocalInProcInstrumentCreator>()
                );

            // Then call into the derived class...
            OnApplicationInstall(workContext);
        }

        /// <summary>
        /// Sealed pass-through that leaves the actual shell-runner work to the derived class.
        /// </summary>
        protected sealed override void OnInstallShellRunner(IWorkContext workContext)
        {
            // Complete the shell install...
            OnApplicationInstallShellRunner(workContext);
        }

        /// <summary>
        /// Empty by default, so an installer with nothing extra to register need not override it.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationInstall(IWorkContext workContext)
        {
        }

        /// <summary>
        /// Empty by default; derived installers put their shell-runner completion steps here.
        /// </summary>
        protected virtual void OnApplicationInstallShellRunner(IWorkContext workContext)
        {
        }
        #endregion
    }
}
