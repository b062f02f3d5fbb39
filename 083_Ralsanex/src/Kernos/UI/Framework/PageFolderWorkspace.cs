using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A single-view workspace whose pages are chosen from the side bar's page folder rather than
    /// from a bar of its own: shown, it loads no page until the page folder chooses one.
    /// </summary>
    public class PageFolderWorkspace : SingleViewWorkspace
    {
        public PageFolderWorkspace(PageFolderWorkspaceBuilder workspaceBuilder, IZoneActivationManager zoneActivationManager, int zonePriority)
            : base(workspaceBuilder)
        {
            Text = workspaceBuilder.Text;
            ZonePriority = zonePriority;
            ZoneActivationManager = zoneActivationManager;
        }

        protected override void OnShowWorkspace()
        {
        }
    }
}
