using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface for a provider of services for shared UI layout items.
    /// </summary>
    public interface ISharedUILayoutServicesProvider
    {
        /// <summary>
        /// Service for adding a start/stop button.
        /// </summary>
        IStartButtonService StartButtonService { get; }

        /// <summary>
        /// Service for building the toolbar.
        /// </summary>
        IToolBarBuilderService ToolBarBuilderService { get; }

        /// <summary>
        /// Service for configuring the toolbar.
        /// </summary>
        IToolBarLayoutConfigurationService ToolBarLayoutConfigurationService { get; }

        /// <summary>
        /// Service for managing toolbar items.
        /// </summary>
        IToolBarItemService ToolBarItemService { get; }

        /// <summary>
        /// Service for accessing the view in the sidebar.
        /// </summary>
        ISideBarService SideBarService { get; }

        /// <summary>
        /// Service for manipulating the main form.
        /// </summary>
        IMainFormService MainFormService { get; }

        /// <summary>
        /// Service for adding a page folder.
        /// </summary>
        IPageFolderBuilderService PageFolderBuilderService { get; }

        /// <summary>
        /// Service for adding tabs to the page folder.
        /// </summary>
        IPageFolderItemService PageFolderItemService { get; }

        /// <summary>
        /// Service for adding items to the status strip.
        /// </summary>
        IStatusStripService StatusStripService { get; }

        /// <summary>
        /// Service for activating a view.
        /// </summary>
        IViewActivationService ViewActivationService { get; }
    }
}
