/*
 * Registers the client-model components of the same BERT scenario manager, typed to the
 * ITTSonetSdhDsnPdhBertSetupCtrl setup control. These are database processors and binary
 * formatters for pass/fail verdict and OH settings, the scenario manager model container and the
 * selection-info controller. It also derives the default scenario's organization ID from the one
 * it is given.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Framework.Types;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.Clock;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    internal sealed class SonetSdhDsnPdhBertScenarioManagerInstaller :
        ApplicationScenarioManagerInstaller<ITTSonetSdhDsnPdhBertSetupCtrl>
    {
        #region Pseudo properties

        /// <summary>
        /// Builds a child ID from the given ID plus the "SonetDsnCoupled" segment; the segment
        /// matches the prefix of the SonetDsnCoupledScenarioSupportProvider type listed in the
        /// support provider descriptor.
        /// </summary>
        protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            return new OrganizationID(organizationID, "SonetDsnCoupled");
        }

        #endregion

        #region Event handler

        protected override void OnApplicationInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            // Each settings type gets a processor and a binary formatter registered as a pair:
            // verdict settings here and on the next line, OH settings in the two lines after.
            workContext.Container().Register(Component.For<IDbTelecomPassFailVerdictSettingsProcessor>().ImplementedBy<DbTelecomPassFailVerdictSettingsCtrl>());
            workContext.Container().Register(Component.For<IDbObjectBinaryFormatter<DbTelecomPassFailVerdictSettings>>().ImplementedBy<DbTelecomPassFailVerdictSettingsBinaryFormatter>());
            workContext.Container().Register(Component.For<IDbOhSettingsProcessor>().ImplementedBy<DbOhSettingsController>());
            workContext.Container().Register(Component.For<IDbObjectBinaryFormatter<DbOhSettings>>().ImplementedBy<DbOhSettingsBinaryFormatter>());
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<SonetSdhDsnPdhBertScenarioManagerModelContainer>());
        }

        protected override void OnApplicationInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id)
        {
            // One component is registered for both selection-unit-info interfaces, so resolving
            // either service leads to this single registration.
            workContext.Container().Register(Component.For<IDbScenarioManagerSelectionUnitInfoProcessor, IDbSelectionUnitInfoProcessor>().ImplementedBy<SonetSdhDsnPdhBertScenarioManagerSelectionInfoController>());
        }

        #endregion
    }
}
