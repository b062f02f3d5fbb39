namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    /// <summary>
    /// Key order for the full keyboard; QWERTY is the default in the settings.
    /// </summary>
    public enum FullKeyboardLayout
    {
        /// <summary>
        /// QWERTY keyboard layout
        /// </summary>
        QWERTY = 0,
        /// <summary>
        /// AZERTY keyboard layout
        /// </summary>
        AZERTY = 1,
        /// <summary>
        /// ABCDEF more natural layout
        /// </summary>
        ABCDEF = 2,
    }
}
