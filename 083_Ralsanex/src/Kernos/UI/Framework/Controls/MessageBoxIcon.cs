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
        // The Catalog's CUIF message box (138): pass and fail, other and confirmation icons.
        Pass = 8,
        Fail = 9,
        Other = 10,
        Confirm = 11
    }
}
