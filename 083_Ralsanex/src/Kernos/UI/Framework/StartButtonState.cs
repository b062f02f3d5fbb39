/*
 * The two states a start button can be in: start and stop.
 */
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    public enum StartButtonState
    {
        Start,
        Stop,
    }
}
