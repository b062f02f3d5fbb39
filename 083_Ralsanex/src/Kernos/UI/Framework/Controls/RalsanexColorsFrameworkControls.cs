using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// Colours of the framework's controls: the panel background that forms and workspaces paint behind their views.
    /// </summary>
    public static class RalsanexColorsFrameworkControls
    {
        public static Color PanelBackColor
        {
            get { return Color.FromArgb(16, 55, 124); }
        }
    }
}
