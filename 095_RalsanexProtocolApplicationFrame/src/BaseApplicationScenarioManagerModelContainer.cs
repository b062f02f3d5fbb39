/*
 * Sits between the core model-container lifecycle and concrete scenario-manager containers. Each
 * of the eight core lifecycle overrides is sealed and only forwards to a matching empty OnBaseApp
 * virtual, so a derived container customizes startup and shutdown through those hooks alone. A
 * concrete container must also supply the mounting processor.
 */
using Castle.Core;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// Base class for a model container.
    /// </summary>
    public abstract class BaseApplicationScenarioManagerModelContainer : ApplicationCoreScenarioManagerModelContainer, IBaseApplicationScenarioManagerModelContainer
    {
        /// <summary>
        /// Every concrete container has to provide this processor; nothing in this class creates or
        /// caches it.
        /// </summary>
        public abstract IDbScenarioManagerMountingProcessor DbScenarioManagerMountingProcessor { get; }

        /// <summary>
        /// Calls the base parameterless constructor; the overload below passes the organization ID
        /// and factory straight to the base.
        /// </summary>
        protected BaseApplicationScenarioManagerModelContainer()
        {
            
        }

        protected BaseApplicationScenarioManagerModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory) : base(organizationID, factory) 
        {
           
        }

        /// <summary>
        /// Sealed, so a derived container cannot bypass the OnBaseApp layer for this phase; the
        /// same holds for the seven overrides that follow.
        /// </summary>
        protected sealed override void OnAppCoreModelContainerInitialize()
        {
            OnBaseAppModelContainerInitialize();
        }

        protected sealed override void OnAppCoreModelContainerUninitialize()
        {
            OnBaseAppModelContainerUninitialize();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerPreInitialize()
        {
            OnBaseAppModelContainerPreInitialize();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerPostUninitialize()
        {
            OnBaseAppModelContainerPostUninitialize();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerPreActivate()
        {
            OnBaseAppModelContainerPreActivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerActivate()
        {
            OnBaseAppModelContainerActivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerDeactivate()
        {
            OnBaseAppModelContainerDeactivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerPostDeactivate()
        {
            OnBaseAppModelContainerPostDeactivate();
        }

        /// <summary>
        /// Empty defaults. Each is called once from its sealed forwarder above, and overriding one
        /// needs no base call.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerPreInitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerInitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerUninitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerPostUninitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerPreActivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerActivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerDeactivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerPostDeactivate()
        { }
    }
}
