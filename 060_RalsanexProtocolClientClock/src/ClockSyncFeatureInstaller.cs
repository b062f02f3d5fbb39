/*
 * Registers the ClockSync feature's parts in the Windsor container taken from the work context.
 * ClockSyncModelContainer goes in through the application's registration helper, and
 * DbClockGlobalizationProcessor is registered as the implementation of
 * IDbClockGlobalizationProcessor. GetFeatureName returns the fixed name ClockSync.
 */
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Clock
{
    public sealed class ClockSyncFeatureInstaller : ApplicationCoreFeatureInstaller
    {
        // Overrides ApplicationComponentInstaller ============================================

        protected override void InstallModelContainer(IWorkContext wc)
        {
            IWindsorContainer container = wc.Container();
            container.Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<ClockSyncModelContainer>());
        }

        protected override void OnApplicationInstall(IWorkContext wc)
        {
            IWindsorContainer container = wc.Container();
            // No lifestyle is given, so Windsor's default, singleton, applies and every resolve of
            // IDbClockGlobalizationProcessor from this container returns the same instance.
            container.Register(Castle.MicroKernel.Registration.Component.For<IDbClockGlobalizationProcessor>()
                                                                        .ImplementedBy<DbClockGlobalizationProcessor>());
        }

        protected override string GetFeatureName()
        {
            return "ClockSync";
        }
        // ==================================================================================

        //Alway last constructor definition=====================================================
        public ClockSyncFeatureInstaller()
        {
        }
        //======================================================================================
    }
}
