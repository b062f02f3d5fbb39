/*
 * Supplies a single shared Copy item for the graph context menu. When that menu opens over the
 * control named "LinearView", the menu's items are replaced by this item, and clicking it puts the
 * linear view's current image on the clipboard, if one exists.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.OltsPlug.UserInterface.Pages;

namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    internal class OltsLinearViewContextMenu
    {
        internal static OltsLinearViewContextMenu GetOltsGraphInstance()
        {
            return LinearViewContextMenu;
        }
        private readonly ToolStripMenuItem copyMenuItem = new ToolStripMenuItem(Resource.Copy_ContextMenu);

        private OltsLinearViewContextMenu()
        {
            copyMenuItem.Click += copyMenuItem_Click;
        }

        private void copyMenuItem_Click(object sender, System.EventArgs e)
        {
            Image pictureBoxImage = LinearView.GetOltsGraphInstance().GetImage();
            if (pictureBoxImage != null)
            {
                Clipboard.SetImage(pictureBoxImage);
            }
        }

        internal void OpenLinearViewContextMenu(object sender)
        {
            if (((ContextMenuStrip)sender).SourceControl.Name == "LinearView")
            {
                // Clearing first leaves the shared menu showing only the Copy item, and stops the
                // item being added again each time the menu opens.
                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Clear();
                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(copyMenuItem);
            }
        }

        private static readonly OltsLinearViewContextMenu LinearViewContextMenu = new OltsLinearViewContextMenu();
    }
}
