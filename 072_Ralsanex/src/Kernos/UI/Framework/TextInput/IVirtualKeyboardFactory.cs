namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// The factory of the keypad dialogs' text input managers, as handed to the presenters; they build their own
    /// managers through extension methods on it.
    /// </summary>
    public interface IVirtualKeyboardFactory
    {
    }
}
