/*
 * Registers the UI parts of the RFC 2544 scenario manager in the work context's Castle Windsor
 * container: the compatibility scenario manager layout organizer and its presentation model
 * publisher under the UI presentation family. Both are the base compatibility types, not RFC 2544
 * subclasses.
 */
using Castle.MicroKernel.Registration;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;


namespace Ralsanex.Protocol.A300.Ethernet
{
	[CoverageExclude]
	internal sealed class Rfc2544ScenarioManagerFtb1UIInstaller : CompatibilityAppScenarioManagerUIInstaller
	{
		protected override void InstallLayoutOrganizer(IWorkContext workContext)
		{
			workContext.Container().Register(ApplicationWindsorRegistrationHelper
				.RegisterLayoutOrganizer<CompatibilityAppScenarioManagerLayoutOrganizer>());
		}

		protected override void InstallModelPublisher(IWorkContext workContext)
		{
			workContext.Container().Register(ApplicationWindsorRegistrationHelper
				.RegisterPresentationModelPublisher<CompatibilityAppScenarioManagerPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
		}
	}
}
