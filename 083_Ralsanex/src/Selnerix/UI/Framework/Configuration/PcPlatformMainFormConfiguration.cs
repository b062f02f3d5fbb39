using System.Windows.Forms;
using Ralsanex.Selnerix.Framework.Core;
using Ralsanex.Selnerix.UI.Framework;
using Ralsanex.Selnerix.UI.Framework.Configuration;

namespace Ralsanex.Selnerix.UI.Framework.Configuration
{
	public sealed class PcPlatformMainFormConfiguration : MainFormConfiguration
	{
		public PcPlatformMainFormConfiguration()
		{
			Size = new System.Drawing.Size(800, 600);
			InitialMainFormWindowState = FormWindowState.Normal;
			TitleBarStyle = Ralsanex.Selnerix.UI.Framework.MainFormTitleBarStyle.Default;
			StatusBarStyle = Ralsanex.Selnerix.UI.Framework.MainFormStatusBarStyle.Full;
		}
	}
}
