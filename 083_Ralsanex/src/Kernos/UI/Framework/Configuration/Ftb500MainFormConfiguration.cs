/*
 * Sets one fixed main-form layout through the base class's protected setters: an 800 by 600 window
 * that opens in the normal state, with the default title bar and the full status bar with battery
 * and date-time.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Ralsanex.Kernos.UI.Framework.Configuration
{
    public sealed class Ftb500MainFormConfiguration : MainFormConfiguration
    {
        public Ftb500MainFormConfiguration()
        {
            Size = new Size(800, 600);
            InitialMainFormWindowState = FormWindowState.Normal;
            TitleBarStyle = MainFormTitleBarStyle.Default;
            StatusBarStyle = MainFormStatusBarStyle.FullWithBatteryAndDateTime;
        }
    }
}
