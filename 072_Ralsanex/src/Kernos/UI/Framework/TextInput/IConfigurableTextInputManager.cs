namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using Ralsanex.Kernos.Windows.Controls;

    /// <summary>
    /// An interface for a class that manages a modal dialog box for the input of formatted text.
    /// </summary>
    public interface IConfigurableTextInputManager<T> : ITextInputManager where T : ITextInputSettings
    {
        /// <summary>
        /// Gets the settings applied for this TextInputManager.
        /// </summary>
        T Settings { get; }
    }
}
