/*
 * Middle layer of the model container chain, between ApplicationCoreShellModelContainer and
 * ApplicationShellModelContainer. Each of the eight core lifecycle hooks is sealed here and
 * forwards to an empty OnBaseAppModelContainer virtual hook of the same phase, which the next
 * layer seals again in turn. Neither constructor adds state; organization and factory pass
 * straight to the core container.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Framework
{
    public class BaseApplicationShellModelContainer : ApplicationCoreShellModelContainer, IBaseApplicationShellModelContainer
    {
        #region Construction

        /// <summary>
        /// Leaves all setup to the core container's parameterless constructor.
        /// </summary>
        public BaseApplicationShellModelContainer()
        { }

        /// <summary>
        /// Organization ID and processor factory go to the core container unchanged.
        /// </summary>
        public BaseApplicationShellModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
            : base(organizationID, factory)
        { }

        #endregion

        #region ApplicationCoreModelContainer overrides

        /// <summary>
        /// Sealed, as are the other seven overrides, so a subclass cannot bypass this layer and
        /// receives the phase only through the OnBaseAppModelContainer hook.
        /// </summary>
        [CoverageExclude]
        sealed protected override void OnAppCoreModelContainerPreInitialize()
        {
            OnBaseAppModelContainerPreInitialize();
        }

        [CoverageExclude]
        sealed protected override void OnAppCoreModelContainerInitialize()
        {
            OnBaseAppModelContainerInitialize();
        }

        [CoverageExclude]
        sealed protected override void OnAppCoreModelContainerUninitialize()
        {
            OnBaseAppModelContainerUninitialize();
        }

        [CoverageExclude]
        sealed protected override void OnAppCoreModelContainerPostUninitialize()
        {
            OnBaseAppModelContainerPostUninitialize();
        }

        [CoverageExclude]
        sealed protected override void OnAppCoreModelContainerPreActivate()
        {
            OnBaseAppModelContainerPreActivate();
        }

        [CoverageExclude]
        sealed protected override void OnAppCoreModelContainerActivate()
        {
            OnBaseAppModelContainerActivate();
        }

        [CoverageExclude]
        sealed protected override void OnAppCoreModelContainerDeactivate()
        {
            OnBaseAppModelContainerDeactivate();
        }

        [CoverageExclude]
        sealed protected override void OnAppCoreModelContainerPostDeactivate()
        {
            OnBaseAppModelContainerPostDeactivate();
        }

        #endregion

        #region Base App Members

        /// <summary>
        /// Empty defaults; ApplicationShellModelContainer seals these and forwards them on, so
        /// classes further down override its hooks rather than these.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnBaseAppModelContainerPreInitialize()
        {}

        [CoverageExclude]
        protected virtual void OnBaseAppModelContainerInitialize()
        {}

        [CoverageExclude]
        protected virtual void OnBaseAppModelContainerUninitialize()
        {}

        [CoverageExclude]
        protected virtual void OnBaseAppModelContainerPostUninitialize()
        {}

        [CoverageExclude]
        protected virtual void OnBaseAppModelContainerPreActivate()
        {}

        [CoverageExclude]
        protected virtual void OnBaseAppModelContainerActivate()
        {}

        [CoverageExclude]
        protected virtual void OnBaseAppModelContainerDeactivate()
        {}

        [CoverageExclude]
        protected virtual void OnBaseAppModelContainerPostDeactivate()
        {}

        #endregion
    }
}
