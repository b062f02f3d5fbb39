/*
 * Abstract Windsor installer for one unit presentation group, used after the work context and
 * organization ID are set. Install registers the ID and has the subclass install its model
 * publisher and layout organizer. It then registers UnitPresentation bound to the group ID given
 * at construction, and finally calls OnInstall.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	[CoverageExclude]
	public abstract class UnitPresentationInstaller
		: IUnitPresentationInstaller
	{
		/// <summary>
		/// Fixed for each installer and non-null, as the constructor enforces.
		/// </summary>
		private readonly UnitPresentationGroupID m_unitPresentationGroupID;

		private IWorkContext WorkContext { get; set; }
		protected OrganizationID Id { get; private set; }

		protected abstract void InstallModelPublisher(IWorkContext workContext);
		protected abstract void InstallLayoutOrganizer(IWorkContext workContext);

		protected UnitPresentationInstaller(UnitPresentationGroupID unitPresentationGroupID)
		{
			Guard.ThrowIfParamNull(unitPresentationGroupID, "unitPresentationGroupID");
			m_unitPresentationGroupID = unitPresentationGroupID;
		}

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

			InstallModelPublisher(WorkContext);

			InstallLayoutOrganizer(WorkContext);

			// The transient lifestyle yields a new UnitPresentation on each resolve, and each one
			// receives this installer's group ID for its UnitPresentationGroupID dependency.
			container.Register(Component.For<IUnitPresentation>()
									.ImplementedBy<UnitPresentation>()
									.DependsOn(Property.ForKey<UnitPresentationGroupID>()
										.Eq(m_unitPresentationGroupID))
									.LifeStyle.Transient);

			// Runs last, so overrides can rely on every registration above.
			OnInstall(WorkContext);
		}

		#endregion

		protected virtual void OnInstall(IWorkContext workContext)
		{
		}
	}
}
