/*
 * Forwards every model-container lifecycle phase from BaseApplicationShellModelContainer to an
 * empty virtual hook of the same phase, one to one across eight phases. Each override of a base
 * hook is sealed, so an application container that derives from this class cannot intercept the
 * base hooks and must override the OnAppModelContainer methods instead. No state is held here; all
 * data and ordering come from the base chain, which only reaches these hooks when the base class
 * invokes its own.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Framework
{
    public class ApplicationShellModelContainer : BaseApplicationShellModelContainer, IApplicationShellModelContainer
    {
        #region Construction

        /// <summary>
        /// Leaves organization and factory setup to the base parameterless constructor.
        /// </summary>
        public ApplicationShellModelContainer()
        { }

        /// <summary>
        /// Both arguments are handed to the base unchanged and nothing is checked here.
        /// </summary>
        public ApplicationShellModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory) : base(organizationID, factory)
        { }
        
        #endregion

        #region BaseApplicationShellModelContainer overrides

        /// <summary>
        /// Sealed, like its seven siblings, so the base hook always reaches the matching
        /// OnAppModelContainer hook and a subclass cannot skip this forwarding layer.
        /// </summary>
        [CoverageExclude]
        sealed protected override void OnBaseAppModelContainerPreInitialize()
        {
            OnAppModelContainerPreInitialize();
        }

        [CoverageExclude]
        sealed protected override void OnBaseAppModelContainerInitialize()
        {
            OnAppModelContainerInitialize();
        }

        [CoverageExclude]
        sealed protected override void OnBaseAppModelContainerUninitialize()
        {
            OnAppModelContainerUninitialize();
        }

        [CoverageExclude]
        sealed protected override void OnBaseAppModelContainerPostUninitialize()
        {
            OnAppModelContainerPostUninitialize();
        }

        [CoverageExclude]
        sealed protected override void OnBaseAppModelContainerPreActivate()
        {
            OnAppModelContainerPreActivate();
        }

        [CoverageExclude]
        sealed protected override void OnBaseAppModelContainerActivate()
        {
            OnAppModelContainerActivate();
        }

        [CoverageExclude]
        sealed protected override void OnBaseAppModelContainerDeactivate()
        {
            OnAppModelContainerDeactivate();
        }

        [CoverageExclude]
        sealed protected override void OnBaseAppModelContainerPostDeactivate()
        {
            OnAppModelContainerPostDeactivate();
        }

        #endregion

        #region Base App Members

        /// <summary>
        /// The default hooks do nothing, so a subclass overrides only the phases it needs and does
        /// not have to call the base method.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppModelContainerPreInitialize()
        {}
        
        [CoverageExclude]
        protected virtual void OnAppModelContainerInitialize()
        {}
        
        [CoverageExclude]
        protected virtual void OnAppModelContainerUninitialize()
        {}

        [CoverageExclude]
        protected virtual void OnAppModelContainerPostUninitialize()
        {}

        [CoverageExclude]
        protected virtual void OnAppModelContainerPreActivate()
        {}
        
        [CoverageExclude]
        protected virtual void OnAppModelContainerActivate()
        {}

        [CoverageExclude]
        protected virtual void OnAppModelContainerDeactivate()
        {}

        [CoverageExclude]
        protected virtual void OnAppModelContainerPostDeactivate()
        {}

        #endregion        
    }
}
