/*
 * Supplies main form settings as a MainFormConfiguration subclass whose constructor sets all of
 * its values, so each new instance starts with the same defaults.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;

namespace Ralsanex.Kernos.UI.Framework.Configuration
{
	public sealed class PcPlatformMainFormConfiguration : MainFormConfiguration
	{
		public PcPlatformMainFormConfiguration()
		{
			// The window opens at 800 by 600 pixels in the normal state, with the default title
			// bar and the full status bar.
			Size = new System.Drawing.Size(800, 600);
			InitialMainFormWindowState = FormWindowState.Normal;
			TitleBarStyle = Ralsanex.Kernos.UI.Framework.Configuration.MainFormTitleBarStyle.Default;
			StatusBarStyle = Ralsanex.Kernos.UI.Framework.Configuration.MainFormStatusBarStyle.Full;
		}
	}
}
