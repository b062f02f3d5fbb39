using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Factory interface to create ISharedUIItemConfiguration 
    /// </summary>
    public interface ISharedUIItemConfigurationFactory
    {
        /// <summary>
        /// Creates the ToolBarSharedUIItem's configuration
        /// </summary>
        ToolBarSharedUIItemConfiguration CreateToolBarConfiguration();

        /// <summary>
        /// Creates the ToolBarItemSharedUIItem's configuration
        /// </summary>
        ToolBarItemSharedUIItemConfiguration CreateToolBarItemConfiguration();

        /// <summary>
        /// Creates the PageFolderSharedUIItem's configuration
        /// </summary>
        PageFolderSharedUIItemConfiguration CreatePageFolderConfiguration();

        /// <summary>
        /// Creates the PageFolderItemSharedUIItem's configuration
        /// </summary>
        PageFolderItemSharedUIItemConfiguration CreatePageFolderItemConfiguration();

        /// <summary>
        /// Creates the start/stop button SideBarItemSharedUIItem's configuration
        /// </summary>
        StartStopButtonSideBarItemConfiguration CreateSideBarItemStartStopButtonConfiguration();

        /// <summary>
        /// Creates the GlobalStatusIndicatoItemrSharedUIItem's configuration
        /// </summary>
        GlobalStatusIndicatorItemConfiguration CreateGlobalStatusIndicatorItemConfiguration();

        /// <summary>
        /// Creates the SideBarItemSharedUIItem's configuration
        /// </summary>
        SideBarItemConfiguration CreateSideBarItemConfiguration();

        /// <summary>
        /// Creates the status strip item's configuration
        /// </summary>
        ToolStripSharedUIItemConfiguration CreateStatusStripItemConfiguration();

        /// <summary>
        /// Creates the PerPortStatusSharedUIItem's configuration
        /// </summary>
        PerPortStatusSharedUIItemConfiguration CreatePerPortStatusItemConfiguration();
    }
}
