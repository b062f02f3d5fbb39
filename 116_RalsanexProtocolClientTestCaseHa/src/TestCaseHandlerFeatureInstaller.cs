/*
 * Registers the test-case handler feature with the Castle Windsor container. It adds
 * TestCaseHandlerModelContainer as the model container, and DbTestTimerCtrl as IDbTestTimerCtrl
 * under the name held in TestTimerCtrl. The constructor flag is stored and handed to that
 * controller as its bool dependency during registration.
 */
using System;
using System.Windows.Forms;

using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;

using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    [CoverageExcludeAttribute]
    public sealed class TestCaseHandlerFeatureInstaller : ApplicationCoreFeatureInstaller
    {
        public TestCaseHandlerFeatureInstaller(bool includeDisabledInDurationPresets)
        {
            m_includeDisabledInDurationPresets = includeDisabledInDurationPresets;
        }
        protected override void InstallModelContainer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<TestCaseHandlerModelContainer>());
        }

        protected override void OnApplicationInstall(IWorkContext wc)
        {
            // The dependency is keyed by the bool type, so the controller's bool dependency
            // receives m_includeDisabledInDurationPresets.
            wc.Container().Register(
                Component.For<IDbTestTimerCtrl>().ImplementedBy<DbTestTimerCtrl>().Named(TestTimerCtrl).DependsOn(
                    Property.ForKey<bool>().Eq(m_includeDisabledInDurationPresets)
                    )
            );
        }

        protected override string GetFeatureName()
        {
            return "TestCaseHandler";
        }

        /// <summary>
        /// Component name given to the DbTestTimerCtrl registration, public so the controller can
        /// be looked up by this name.
        /// </summary>
        public const String TestTimerCtrl = "TestTimerCtrl";
        

        private readonly bool m_includeDisabledInDurationPresets;
    }
}
