using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// The FTB-8xx shell runner, which Ftb8xxUIShellRunnerInstaller registers: the application core's UI shell runner.
    /// </summary>
    internal sealed class Ftb8xxUIShellRunner<TAppInfo> : UIShellRunner<TAppInfo>
        where TAppInfo : IClientApplicationInfo
    {
        public Ftb8xxUIShellRunner(IShellRunnerFactory shellRunnerFactory,
                                   IMainApplicationFactory mainApplicationFactory,
                                   IResourcesManager resourcesManager,
                                   ISplashScreenController splashScreenController,
                                   IMainUIThreadInvoker mainUiThreadInvoker)
            : base(shellRunnerFactory, mainApplicationFactory, resourcesManager, splashScreenController, mainUiThreadInvoker)
        {
        }
    }
}
