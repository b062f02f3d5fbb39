namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Icon of a message box or toast.
    /// </summary>
    public enum WindowIcon
    {
        None,
        Information,
        Question,
        Warning,
        Error,
        Pass,
        Fail,
        Success,
        Busy
    }
}
