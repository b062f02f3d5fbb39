using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Start or Stop, the two states of the start button.
    /// </summary>
    public enum StartButtonState
    {
        Start,
        Stop,
        // 116's start/stop presenter: a running test shows the stop button, a stopped one the start button.
        Running = Stop,
        Stopped = Start,
        // 112's start/stop presenter: a running test (on) shows the stop button.
        On = Stop,
        Off = Start,
    }
}
