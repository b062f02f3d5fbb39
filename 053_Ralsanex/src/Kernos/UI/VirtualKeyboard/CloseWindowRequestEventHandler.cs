/*
 * Declares the handler signature for requests to close the keyboard window.
 */
using System;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    public delegate void CloseWindowRequestEventHandler(object sender, EventArgs e);
}
