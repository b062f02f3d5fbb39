namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// Designates a control's keypad navigation support enabled state.
    /// </summary>
    public enum KeypadNavigationSupport
    {
        /// <summary>
        /// Keypad navigation support is disabled.
        /// </summary>
        Never = 0,

        /// <summary>
        /// Keypad navigation support is enabled.
        /// </summary>
        Always = 1,

        /// <summary>
        /// Keypad navigation support uses whatever state KeypadNavigationManager.DefaultKeypadNavigationSupport has.
        /// </summary>
        UseKeypadNavigationManagerValue = 2,
    }
}
