/*
 * Whether the start button uses its default image or a custom one.
 */
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    public enum StartButtonImageMode
    {
        Default,
        Custom,
    }
}
