/*
 * Sets up the Ftb200 main form at a fixed 640 by 480 size in the normal window state, with a
 * side-bar title bar that shows the battery and no status bar.
 */
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;


namespace Ralsanex.Kernos.UI.Framework.Configuration
{
	public sealed class Ftb200MainFormConfiguration : MainFormConfiguration
	{
		public Ftb200MainFormConfiguration()
			: base()
		{
			Size = new Size(640, 480);
			InitialMainFormWindowState = FormWindowState.Normal;
			TitleBarStyle = MainFormTitleBarStyle.SideBarTopWithBattery;
			StatusBarStyle = MainFormStatusBarStyle.None;
		}
	}
}
