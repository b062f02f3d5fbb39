/*
 * Registers this application's services in the Castle Windsor container held by the work context.
 * These are a suspend/resume monitor, the instrument manager, a settings manager bound to the
 * application's config file, every resources manager in this assembly, a splash screen controller
 * and the shell runner.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.NetBlazer8xx.Datacom;

namespace Ralsanex.Protocol.Ftb8xx
{
    [CoverageExclude]
    sealed class Ftb8xxUIShellRunnerInstaller : ApplicationUIShellRunnerInstaller<ILocalInProcClientApplicationInfo>
    {
        private const string ConfigFileName = "Ftb8xx";
        private const string ConfigFileNamespace = "Ralsanex.Protocol.Ftb8xx";

        protected override void OnApplicationInstall(IWorkContext workContext)
        {
            //install suspend resume
            workContext.Container().Register(
                Component.For<ISuspendResumeMonitor, ISuspendResumeOperationService, ICriticalOperationManager>()
                        .ImplementedBy<SuspendResumeMonitor>()
                        .DependsOn(Property.ForKey<IMainFormService>().Eq(new MainFormProvider(workContext))));

            // Install Ftb1ForNB InstrumentManager
            workContext.Container().Register(
                Component.For<IProtocolInstrumentManager, IInstrumentManager>()
                        .ImplementedBy<InstrumentManager850>()
                        );

            // Install Ethernet configuration service
            workContext.Container().Register(
                Component.For<ISettingManagerService>()
                        .ImplementedBy<SettingManager>()
                        .DependsOn(Property.ForKey<string>().Eq(string.Format("{0}.{1}.exe.config", ConfigFileNamespace, ConfigFileName)))
                        .DependsOn(Property.ForKey<bool>().Eq(false)));

            // Install Ftb8xx ressources manager
            workContext.Container().Register(
                Classes.FromAssemblyContaining(this.GetType())
                        .IncludeNonPublicTypes()
                        .BasedOn<IFtb8xxRessourcesManager>()
                        .WithService.AllInterfaces()
                        );
        }

        protected sealed override void InstallSplashScreen(IWorkContext workContext)
        {
            // Name and version are read from ApplicationInfo's manifests when this registration
            // runs, so ApplicationInfo must already be set. The MainFormProvider here is a
            // separate instance from the one given to the suspend/resume monitor.
            workContext.Container().Register(
                Component.For<ISplashScreenController, IInitializationFormLoader>()
                        .ImplementedBy<SplashScreenController>()
                        .DependsOn(Property.ForKey<IMainFormService>().Eq(new MainFormProvider(workContext)))
                        .DependsOn(Property.ForKey<SplashScreenForm>().Eq(new Ftb8xxSplashScreenForm()))
                        .DependsOn(Property.ForKey("productName").Eq(this.ApplicationInfo.ApplicationManifest.Name))
                        .DependsOn(Property.ForKey("productVersion").Eq(this.ApplicationInfo.ProductManifest.BaselinePackageVersionString))
                        .DependsOn(Property.ForKey<int>().Eq(3))
                        );
        }

        protected sealed override void OnApplicationInstallShellRunner(IWorkContext workContext)
        {
            // Registers Ftb8xxUIShellRunner, closed over ILocalInProcClientApplicationInfo, as the
            // runner for that info type and its program context.
            workContext.Container().Register(
                Component.For<IShellRunner<ILocalInProcClientApplicationInfo, IApplicationProgramContext<ILocalInProcClientApplicationInfo>>>()
                         .ImplementedBy<Ftb8xxUIShellRunner<ILocalInProcClientApplicationInfo>>()
                        );
        }
    }
}
