namespace Ralsanex.Kernos.UI.Framework.Controls
{
    public enum MessageBoxIcon
    {
        None,
        Asterisk,
        Error,
        Exclamation,
        Information,
        Question,
        Stop,
        Warning,
        // The hand is the error icon, as in Windows Forms.
        Hand = Error
    }
}
