/*
 * Fixed 32 by 32 rounded button that shows the Help image in the shared border and panel
 * background colors.
 */
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
	public class HelpButton : XRoundedButton
	{

        public HelpButton()
        {
            this.Image = Properties.Resources.Help;
            this.Size = new System.Drawing.Size(32, 32);
            this.ButtonBorderColor = RalsanexColors.BorderColor;
            this.ButtonBackColor = RalsanexColors.PanelBackColor;
        }


	}
}
