namespace Ralsanex.Kernos.UI.Framework.Controls
{
    public enum MessageBoxButtons
    {
        OK,
        OkCancel,
        YesNo,
        YesNoCancel,
        RetryCancel,
        // The button sets of the Catalog's CUIF message box (138).
        AbortRetryIgnore = 5,
        AbortRetry = 6,
        CancelRetryContinue = 7,
        CancelTryContinue = 8,
        OkCancelRetry = 9,
        SaveAsDontSave = 10
    }
}
