/*
 * Declares a sender-and-EventArgs handler signature named for the Enter key.
 */
using System;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	public delegate void EnterKeyEventHandler( object sender, System.EventArgs e);
}
