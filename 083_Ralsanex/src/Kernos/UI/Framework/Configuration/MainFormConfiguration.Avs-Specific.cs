/*
 * Gives the main form an 800 by 480 size, a normal initial window state, a side-bar title bar with
 * battery, and a status bar under the primary app workspace.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework.Configuration
{
    public sealed class Axs300MainFormConfiguration
        : MainFormConfiguration
    {
        public Axs300MainFormConfiguration()
        {
            Size = new System.Drawing.Size( 800, 480 );

            InitialMainFormWindowState = System.Windows.Forms.FormWindowState.Normal;
            TitleBarStyle = MainFormTitleBarStyle.SideBarTopWithBattery;
            StatusBarStyle = MainFormStatusBarStyle.UnderPrimaryAppWorkspace;
        }
    }
}
