/*
 * Registers in the Windsor container the services the UI shell runner needs: a setting manager
 * built from a config file name, a splash screen controller, a suspend/resume monitor, the
 * instrument manager implementation, and the shell runner itself. The ISettingManagerService and
 * IProtocolInstrumentManager registered here are the same service types the resources manager
 * takes in its constructor.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// Class that regroups all the currently required information to control a A300/EX360
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class Ftb86xShellRunnerInstaller : ApplicationUIShellRunnerInstaller<ILocalInProcClientApplicationInfo>
    {
        /// <summary>
        /// Combined with the namespace as "{0}.{1}.exe.config", this gives
        /// NetBlazerForFTB1.NetBlazerForA300.exe.config.
        /// </summary>
        private const string ConfigFileName = "NetBlazerForA300";
        private const string ConfigFileNamespace = "NetBlazerForFTB1";

        #region Methods - Protected

        protected override void OnApplicationInstall(IWorkContext wc)
        {
            InstallResourcesManager(wc);
        }

        protected override void InstallSplashScreen(IWorkContext workContext)
        {
            // The string and bool dependencies are matched by type, so a string constructor
            // parameter gets the config file name and a bool parameter gets false.
            workContext.Container().Register(
                Component.For<ISettingManagerService>()
                    .ImplementedBy<SettingManager>()
                    .DependsOn(Property.ForKey<string>().Eq(string.Format("{0}.{1}.exe.config", ConfigFileNamespace, ConfigFileName)))
                    .DependsOn(Property.ForKey<bool>().Eq(false)));

            // The int dependency 3 is also matched by type, and the name and version are read from
            // ApplicationInfo at registration time, so the manifests must already be available
            // here.
            workContext.Container().Register(
                Component.For<ISplashScreenController, IInitializationFormLoader>().ImplementedBy<SplashScreenController>()
                .DependsOn(Property.ForKey<IMainFormService>().Eq(new MainFormProvider(workContext)))
                .DependsOn(Property.ForKey<SplashScreenForm>().Eq(new SplashScreen()))
                .DependsOn(Property.ForKey("productName").Eq(ApplicationInfo.ApplicationManifest.Name))
                .DependsOn(Property.ForKey("productVersion").Eq(ApplicationInfo.ProductManifest.BaselinePackageVersionString))
                .DependsOn(Property.ForKey<int>().Eq(3)));
        }

        protected override void OnApplicationInstallShellRunner(IWorkContext workContext)
        {
            workContext.Container().Register(
                Component.For<IShellRunner<ILocalInProcClientApplicationInfo, IApplicationProgramContext<ILocalInProcClientApplicationInfo>>>().ImplementedBy<UIShellRunner<ILocalInProcClientApplicationInfo>>());
        }

        #endregion

        #region Methods - Private

        private static void InstallResourcesManager(IWorkContext workContext)
        {
            // One SuspendResumeMonitor component serves all three interfaces, and it gets its own
            // new MainFormProvider, separate from the one given to the splash screen controller.
            workContext.Container().Register(
                Component.For<ISuspendResumeMonitor,ISuspendResumeOperationService, ICriticalOperationManager>().ImplementedBy<SuspendResumeMonitor>()
                    .DependsOn(Property.ForKey<IMainFormService>().Eq(new MainFormProvider(workContext))));

            // Both instrument manager interfaces resolve to the same InstrumentManager850
            // component.
            workContext.Container().Register(
                Component.For<IProtocolInstrumentManager, IInstrumentManager>().ImplementedBy<Ralsanex.NetBlazer8xx.Datacom.InstrumentManager850>());
            
        }
        #endregion
    }
}
