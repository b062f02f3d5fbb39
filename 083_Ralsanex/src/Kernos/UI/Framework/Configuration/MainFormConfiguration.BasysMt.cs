/*
 * Sets the main form to 800 by 480 with a normal start state, a side-bar title bar with battery,
 * and the status bar below the primary workspace.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework.Configuration
{
    public sealed class Ftb1MainFormConfiguration
        : MainFormConfiguration
    {
        public Ftb1MainFormConfiguration()
        {
            Size = new System.Drawing.Size( 800, 480 );

            InitialMainFormWindowState = System.Windows.Forms.FormWindowState.Normal;
            TitleBarStyle = MainFormTitleBarStyle.SideBarTopWithBattery;
            StatusBarStyle = MainFormStatusBarStyle.UnderPrimaryAppWorkspace;
        }
    }
}
