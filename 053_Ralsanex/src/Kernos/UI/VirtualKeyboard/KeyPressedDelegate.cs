/*
 * Declares the handler signature for key-sent events carrying KeySentEventArgs.
 */
namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    public delegate void KeyPressedEventHandler(object sender, KeySentEventArgs e);
}
