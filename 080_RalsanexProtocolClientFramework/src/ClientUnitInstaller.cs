/*
 * Abstract Windsor installer for a client unit. SetWorkContext and SetOrganizationId must store
 * the work context and ID before Install runs. Install then registers the ID instance and the
 * shared presentation infrastructure, and hands the work context to the subclass for the model
 * container, the client model and any extra components.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	[CoverageExclude]
	public abstract class ClientUnitInstaller
		: IClientInstaller
	{
		private IWorkContext WorkContext { get; set; }
		protected OrganizationID Id { get; set; }

		protected abstract void InstallModelContainer(IWorkContext workContext);

		#region IContextualInstaller Members

		void IContextualInstaller.SetWorkContext(IWorkContext workContext)
		{
			WorkContext = workContext;
		}

		#endregion

		#region IClientInstaller Members

		void IClientInstaller.SetOrganizationId(OrganizationID id)
		{
			Id = id;
		}

		#endregion

		#region IWindsorInstaller Members

		void IWindsorInstaller.Install(IWindsorContainer container, IConfigurationStore store)
		{
			container.Register(Component.For<OrganizationID>()
								.Instance(Id));

			// One component serves all four interfaces, so under Windsor's default singleton
			// lifestyle they resolve to the same database instance.
			container.Register(Component.For<IUnitPresentationDatabase, IUnitPresentationControllerDatabaseBrowser, IUnitPresentationAccessDatabaseBrowser, IUnitPresentationDatabasePublisher>()
			                   	.ImplementedBy<UnitPresentationDatabase>());

			container.Register(Component.For<IUnitPresentationActivator>()
			                   	.ImplementedBy<UnitPresentationActivator>());

			container.Register(Component.For<IContextualUnitPresentationPublisher, ISubUnitPresentationWorkContextFactory>()
								.ImplementedBy<SubUnitPresentationWorkContextFactory>());

			// Subclass steps run after the shared registrations; InstallModelContainer is
			// required, and the two hooks that follow do nothing by default.
			InstallModelContainer(WorkContext);

			InstallClientModel(WorkContext, Id);

			OnInstall(WorkContext);
		}

		#endregion

		protected virtual void OnInstall(IWorkContext workContext)
		{
		}

		protected virtual void InstallClientModel(IWorkContext workContext, OrganizationID organizationID)
		{
		}
	}
}
