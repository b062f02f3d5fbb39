/*
 * Registers the model-side components of the SONET/SDH BERT scenario manager, typed on
 * ITTSonetSdhBertSetupCtrl. Each method overrides a hook of ApplicationScenarioManagerInstaller,
 * and that base class decides when each hook runs. Between them they supply the default scenario
 * ID and a processor and binary formatter for each of three database object types. They also
 * register the model container and the selection unit info controller, whose processor the model
 * container later casts to its dependencies controller.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class SonetSdhBertScenarioManagerInstaller : ApplicationScenarioManagerInstaller<ITTSonetSdhBertSetupCtrl>
    {

        protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            // The default scenario ID is built from the parent organization ID plus the fixed name
            // SonetSdhBertCoupled, so its value depends on the ID passed in.
            return new OrganizationID(organizationID, "SonetSdhBertCoupled");
        }

        protected override void OnApplicationInstallClientModel(Kernos.Framework.Core.IWorkContext workContext,
                                                                OrganizationID organizationID)
        {
            // The registrations come in pairs: each database object type (pass/fail verdict
            // settings, test timer, OH settings) gets a processor and an IDbObjectBinaryFormatter
            // for that type. Adding a type needs both halves.
            workContext.Container().Register(
                Component.For<IDbTelecomPassFailVerdictSettingsProcessor>()
                    .ImplementedBy<DbTelecomPassFailVerdictSettingsCtrl>()
                );

            workContext.Container().Register(
                Component.For<IDbObjectBinaryFormatter<DbTelecomPassFailVerdictSettings>>()
                    .ImplementedBy<DbTelecomPassFailVerdictSettingsBinaryFormatter>()
                );

            workContext.Container().Register(
                Component.For<IDbTestTimerCtrl>()
                    .ImplementedBy<DbTestTimerCtrl>()
                );

            workContext.Container().Register(
                Component.For<IDbObjectBinaryFormatter<DbTestTimer>>()
                    .ImplementedBy<DbTestTimerBinaryFormatter>()
                );

            workContext.Container().Register(
                Component.For<IDbOhSettingsProcessor>()
                    .ImplementedBy<DbOhSettingsController>()
                );

            workContext.Container().Register(
                Component.For<IDbObjectBinaryFormatter<DbOhSettings>>()
                    .ImplementedBy<DbOhSettingsBinaryFormatter>()
                );
        }

        protected override void InstallModelContainer(Kernos.Framework.Core.IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterModelContainer<SonetSdhBertScenarioManagerModelContainer>()
                );
        }

        protected override void OnApplicationInstallSelectionUnitInfoCtrl(Kernos.Framework.Core.IWorkContext workContext,
                                                                          OrganizationID id)
        {
            // One component is exposed under two service interfaces, so a lookup for either
            // interface reaches SonetSdhBertScenarioManagerSelectionInfoController.
            // SonetSdhBertScenarioManagerModelContainer relies on this when it casts
            // DbSelectionUnitInfoProcessor to the SONET/SDH dependencies controller.
            workContext.Container().Register(
                Component.For<IDbScenarioManagerSelectionUnitInfoProcessor, IDbSelectionUnitInfoProcessor>()
                    .ImplementedBy<SonetSdhBertScenarioManagerSelectionInfoController>()
                );
        }
    }
}
