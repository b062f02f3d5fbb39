/*
 * A public enum of nine dialog results, where Ok is 0 and Default is 8.
 */
namespace Ralsanex.FastReporter.HostApplication.UI.Dialogs
{
    public enum FileDialogButton
    {
        Ok,
        OkToAll,
        No,
        NoToAll,
        Yes,
        YesToAll,
        Cancel,
        Retry,
        Default
    }
}
