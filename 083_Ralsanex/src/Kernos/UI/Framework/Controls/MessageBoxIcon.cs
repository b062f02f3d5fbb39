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
        Warning
    }
}
