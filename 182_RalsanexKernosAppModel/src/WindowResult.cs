namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// The button a message box was closed with (<see cref="MsgBoxResult"/>). The names are those
    /// of System.Windows.Forms.DialogResult, which DialogResultExtensions maps by name.
    /// </summary>
    public enum WindowResult
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No
    }
}
