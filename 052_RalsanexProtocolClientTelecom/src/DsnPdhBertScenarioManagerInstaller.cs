/*
 * Registers in the Castle Windsor container of the work context the client-side components that
 * the DsnPdhBert scenario manager needs. These are controllers and binary formatters for pass/fail
 * verdict settings and test timers, a model container, and a selection-unit-info controller. The
 * base installer, typed on the BERT setup control interface, calls these overrides, and each one
 * only adds registrations.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	[CoverageExcludeAttribute]
	internal sealed class DsnPdhBertScenarioManagerInstaller : ApplicationScenarioManagerInstaller<ITTDsnPdhBertSetupCtrl>
	{
		/// <summary>
		/// The default scenario's organization ID is built from the given ID plus the
		/// "DsnPdhBertCoupled" name.
		/// </summary>
		protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
		{
			return new OrganizationID(organizationID, "DsnPdhBertCoupled");
		}

		protected override void OnApplicationInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
		{
			// Each stored type gets a processor and a formatter, and the formatter is registered
			// under the generic IDbObjectBinaryFormatter<T> so a lookup by stored type finds it.
			workContext.Container().Register(Component.For<IDbTelecomPassFailVerdictSettingsProcessor>().ImplementedBy<DbTelecomPassFailVerdictSettingsCtrl>());
			workContext.Container().Register(Component.For<IDbObjectBinaryFormatter<DbTelecomPassFailVerdictSettings>>().
				ImplementedBy<DbTelecomPassFailVerdictSettingsBinaryFormatter>());
			workContext.Container().Register(Component.For<IDbTestTimerCtrl>().ImplementedBy<DbTestTimerCtrl>());
			workContext.Container().Register(Component.For<IDbObjectBinaryFormatter<DbTestTimer>>().ImplementedBy<DbTestTimerBinaryFormatter>());
		}

		protected override void InstallModelContainer(IWorkContext workContext)
		{
			workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<DsnPdhBertScenarioManagerModelContainer>());
		}

		protected override void OnApplicationInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id)
		{
			// One implementation serves both interfaces; with Windsor's default singleton
			// lifestyle, either interface resolves to the same instance.
			workContext.Container().
				Register(
					Component.
						For<IDbScenarioManagerSelectionUnitInfoProcessor, IDbSelectionUnitInfoProcessor>().
						ImplementedBy<DsnPdhBertScenarioManagerSelectionInfoController>());
		}
	}
}
