/*
 * Registers the test case handler's UI parts in the Castle Windsor container of the work context:
 * a presentation model publisher for the UI presentation family and a layout organizer. It also
 * reports "TestCaseHandler" as the feature name.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
	using Castle.MicroKernel.Registration;
	using Framework.Types;
	using Application.Core;
	using Kernos.Framework.Core;
	using Ralsanex.Protocol.Application.UI;

	[CoverageExclude]
	public sealed class TestCaseHandlerFeatureUIInstaller : ApplicationCoreFeaturePresentationInstaller
	{
		public const string Name = "TestCaseHandler";

		protected override void OnApplicationInstall(IWorkContext wc)
		{
		}

		protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
		{
			// The publisher's OrganizationID dependency is fixed to this installer's Id, so the
			// publisher is tied to this feature's organization.
			wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<TestCaseHandlerModelPublisher>(ApplicationCoreUnitPresentationFamily.UI)
			                        .DependsOn(Property.ForKey<OrganizationID>().Eq(Id))
			                        );
		}

		protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
		{
			wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<TestCaseHandlerFeatureUILayoutOrganizer>());
		}

		protected override string OnGetFeatureName()
		{
			return Name;
		}
	}
}
