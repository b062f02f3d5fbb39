namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// Called by a text input manager with the entered value; the callee marks it invalid to keep the keypad open.
    /// </summary>
    public delegate void TextInputValidationMethod(object sender, TextInputValidationArgs args);
}
