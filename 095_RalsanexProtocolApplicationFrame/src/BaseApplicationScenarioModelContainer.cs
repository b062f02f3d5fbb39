/*
 * Intermediate scenario model container layer that seals each AppCore lifecycle hook of its base
 * class and forwards it unchanged to a matching virtual OnBaseApp hook with an empty default.
 * Subclasses therefore override the OnBaseApp methods, and the base's hooks stay closed to them.
 * The layer keeps no state and adds no work of its own around the calls, so the order of calls
 * stays the one the base class chooses.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Framework
{
	public abstract class BaseApplicationScenarioModelContainer : ApplicationCoreScenarioModelContainer, IBaseApplicationScenarioModelContainer
	{
        protected BaseApplicationScenarioModelContainer() { }

        protected BaseApplicationScenarioModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
            : base(organizationID, factory)
        {}

	    /// <summary>
	    /// Initialize and uninitialize forward directly, so a subclass decides for itself whether
	    /// its own work comes before or after its own derived hook.
	    /// </summary>
	    protected sealed override void OnAppCoreModelContainerInitialize()
	    {
            this.OnBaseAppModelContainerInitialize();
        }

	    protected sealed override void OnAppCoreModelContainerUninitialize()
	    {
            this.OnBaseAppModelContainerUninitialize();
        }

		[CoverageExclude]
		protected sealed override void OnAppCoreModelContainerPreInitialize() { this.OnBaseAppModelContainerPreInitialize(); }
		[CoverageExclude]
        protected sealed override void OnAppCoreModelContainerPostUninitialize() { this.OnBaseAppModelContainerPostUninitialize(); }
		[CoverageExclude]
		protected sealed override void OnAppCoreModelContainerPreActivate() { this.OnBaseAppModelContainerPreActivate(); }
		[CoverageExclude]
		protected sealed override void OnAppCoreModelContainerActivate() { this.OnBaseAppModelContainerActivate(); }
		[CoverageExclude]
		protected sealed override void OnAppCoreModelContainerDeactivate() { this.OnBaseAppModelContainerDeactivate(); }
		[CoverageExclude]
		protected sealed override void OnAppCoreModelContainerPostDeactivate() { this.OnBaseAppModelContainerPostDeactivate(); }
		/// <summary>
		/// Registration of child containers passes through the same way as the other hooks.
		/// </summary>
		protected sealed override void OnAppCoreRegisterChildren() { OnBaseAppModelContainerRegisterChildren(); }

		[CoverageExclude]
		protected virtual void OnBaseAppModelContainerRegisterChildren() { }
		[CoverageExclude]
		protected virtual void OnBaseAppModelContainerPreInitialize() { }
		[CoverageExclude]
		protected virtual void OnBaseAppModelContainerInitialize() { }
		[CoverageExclude]
		protected virtual void OnBaseAppModelContainerUninitialize() { }
		[CoverageExclude]
		protected virtual void OnBaseAppModelContainerPostUninitialize() { }
		[CoverageExclude]
		protected virtual void OnBaseAppModelContainerPreActivate() { }
		[CoverageExclude]
		protected virtual void OnBaseAppModelContainerActivate() { }
		[CoverageExclude]
		protected virtual void OnBaseAppModelContainerDeactivate() { }
		[CoverageExclude]
		protected virtual void OnBaseAppModelContainerPostDeactivate() { }
	}
}
