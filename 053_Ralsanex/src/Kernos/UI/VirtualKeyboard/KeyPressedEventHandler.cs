/*
 * Declares a handler signature whose event data is a KeySentEventArgs instance.
 */
namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	public delegate void KeyPressedEventHandler(object sender, KeySentEventArgs e);
}
