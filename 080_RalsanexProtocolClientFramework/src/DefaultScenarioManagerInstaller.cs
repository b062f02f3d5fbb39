/*
 * Abstract Windsor installer for the default scenario manager, used once the work context and
 * organization ID have been set through the installer interfaces. Install registers the ID, lets
 * the subclass install the model publisher, registers DefaultScenarioManager for
 * IDefaultScenarioManager and finally calls the optional OnInstall hook.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	[CoverageExclude]
	public abstract class DefaultScenarioManagerInstaller
		: IDefaultScenarioManagerInstaller
	{
		private IWorkContext WorkContext { get; set; }
		/// <summary>
		/// Writable only through IClientInstaller.SetOrganizationId, which must run before Install
		/// reads it.
		/// </summary>
		protected OrganizationID Id { get; private set; }

		protected abstract void InstallModelPublisher(IWorkContext workContext);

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

			container.Register(Component.For<IDefaultScenarioManager>()
			                   	.ImplementedBy<DefaultScenarioManager>());

			OnInstall(WorkContext);
		}

		#endregion

		protected virtual void OnInstall(IWorkContext workContext)
		{
		}
	}
}
