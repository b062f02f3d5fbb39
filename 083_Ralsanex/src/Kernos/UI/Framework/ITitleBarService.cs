/*
 * Reads and sets the main form's title icon, text and font, and whether its control, maximize and
 * minimize boxes are visible.
 */
using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface ITitleBarService
    {
        Icon TitleImage { get; set; }
        string TitleText { get; set; }
        Font TitleTextFont { get; set; }

        bool ControlBoxVisible { get; set; }
        bool MaximizeBoxVisible { get; set; }
        bool MinimizeBoxVisible { get; set; }
    }
}
