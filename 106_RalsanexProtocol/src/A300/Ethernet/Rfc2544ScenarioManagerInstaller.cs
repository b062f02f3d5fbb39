/*
 * Installs the RFC 2544 scenario manager's client-side components in the work context's container.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.A300.Ethernet
{
	[CoverageExclude]
	internal sealed class Rfc2544ScenarioManagerInstaller : CompatibilityAppScenarioManagerInstaller
	{
		protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
		{
			// Nests the scenario organization under the given one, with the name Rfc2544.
			return new OrganizationID(organizationID, "Rfc2544");
		}

		protected override void OnInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
		{
			// Maps the mounting processor interface to the compatibility implementation that the
			// scenario mounting processors take in their constructors.
			workContext.Container().Register(
				Component
				.For<IDbCompatibilityAppScenarioManagerMountingProcessor>()
				.ImplementedBy<DbCompatibilityAppScenarioManagerMountingProcessor>()
			);
		}

		protected override void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
		{
			// Registers one prebuilt instance carrying the RFC 2544 title, the scenario manager
			// unit type, the 48x48 icon and the remaining fixed values, so every resolution
			// returns that same object.
			workContext.Container().Register(
				Component
				.For<IDbScenarioManagerSelectionUnitInfoCtrlParams>().Instance(
				new DbScenarioManagerSelectionUnitInfoCtrlParams(id,
					LanguageRfc.Rfc_Title_Rfc2544,
					UnitType.ScenarioManager,
					Properties.Resources.Rfc2544_48x48,
					"EthernetTestApplication",
					1))
			);
		}
	}
}
