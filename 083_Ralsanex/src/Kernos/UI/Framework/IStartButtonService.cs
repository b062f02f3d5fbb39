using System;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The start button of the main form's side bar, offered while the side bar shows it: its
    /// state (Start or Stop), the colours of each state, and the presses.
    /// </summary>
    public interface IStartButtonService
    {
        StartButtonSize StartButtonSize { get; }
        StartButtonStyle StartButtonStyle { get; }
        StartButtonTransitionMode StartButtonTransitionMode { get; }
        Color StartButtonBackColor { get; set; }
        Color StartButtonForeColor { get; set; }
        Color StopButtonBackColor { get; set; }
        Color StopButtonForeColor { get; set; }
        StartButtonState State { get; set; }
        bool Enabled { get; set; }

        /// <summary>
        /// Pressed while in the Start state.
        /// </summary>
        event EventHandler StartPressed;

        /// <summary>
        /// Pressed while in the Stop state.
        /// </summary>
        event EventHandler StopPressed;

        event EventHandler Click;
    }
}
