/*
 * Picks between the small and the large start button size.
 */
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    public enum StartButtonSize
    {
        Small,
        Large,
    }
}
