/*
 * Declares a sender-and-EventArgs handler signature named for the minus key.
 */
using System;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	public delegate void MinusKeyPressedEventHandler(object sender, EventArgs e);
}
