/*
 * Registers the client-side model pieces of this scenario manager in the work context's Castle
 * Windsor container. These are the processors and binary formatters its database objects need, the
 * model container, and the selection-unit parameters that list it as a test application. It also
 * derives the default scenario's organization ID as a child named "NICSUEmulation" under the given
 * ID.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    internal sealed class NICSUEmulationScenarioManagerInstaller : ApplicationScenarioManagerInstaller<ITTNiCsuEmulationSetupCtrl>
    {
        protected sealed override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            // For example, a parent ID P yields the child ID built from P and "NICSUEmulation".
            return new OrganizationID(organizationID, "NICSUEmulation");
        }

        protected sealed override void OnApplicationInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            // Each database type gets its controller interface bound to an implementation; the
            // pass/fail verdict settings and the test timer also get a binary formatter for their
            // data object.
            workContext.Container().Register(
                 Component.For<IDbTelecomPassFailVerdictSettingsProcessor>().ImplementedBy<DbTelecomPassFailVerdictSettingsCtrl>()
                 );

            workContext.Container().Register(
                Component.For<IDbObjectBinaryFormatter<DbTelecomPassFailVerdictSettings>>()
                    .ImplementedBy<DbTelecomPassFailVerdictSettingsBinaryFormatter>()
                 );

            workContext.Container().Register(
                 Component.For<IDbTestTimerCtrl>().ImplementedBy<DbTestTimerCtrl>()
                 );

            workContext.Container().Register(
                Component.For<IDbObjectBinaryFormatter<DbTestTimer>>()
                    .ImplementedBy<DbTestTimerBinaryFormatter>()
                 );

            // This controller interface is the one the model container asks for when it creates
            // the object named DbNICSUDs1Loopback.
            workContext.Container().Register(
                 Component.For<IDbNICSUDs1LoopbackCtrl>().ImplementedBy<DbNICSUDs1LoopbackCtrl>()
                 );
        }

        protected sealed override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterModelContainer<NICSUEmulationScenarioManagerModelContainer>()
                );
        }

        protected sealed override void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
        {
            // A single prebuilt instance is registered, carrying this scenario manager's
            // organization ID, its localized name, the ScenarioManager unit type and the 48x48
            // icon, plus the remaining string and number; the as-cast is an upcast and never
            // yields null.
            workContext.Container().Register(
                Component.For<IDbScenarioManagerSelectionUnitInfoCtrlParams>()
                    .Instance(new DbScenarioManagerSelectionUnitInfoCtrlParams(
                        id, LanguageResources.TestAppNiCsuEmulation, UnitType.ScenarioManager, Resources.NICSU48x48Icon, "TransportTestApplication", 3) as IDbScenarioManagerSelectionUnitInfoCtrlParams)
                );
        }
    }
}
