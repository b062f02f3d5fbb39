/*
 * Declares handler signatures for minus-key and Enter-key events, which carry plain EventArgs.
 */
using System;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    public delegate void MinusKeyPressedEventHandler(object sender, EventArgs e);
    public delegate void EnterKeyEventHandler(object sender, EventArgs e);
 
}
