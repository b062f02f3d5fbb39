namespace Ralsanex.Kernos.UI.Framework.Controls
{
    public enum MessageBoxButtons
    {
        OK,
        Ok = OK,
        OkCancel,
        YesNo,
        YesNoCancel,
        RetryCancel,
        // An information box (the OLM application, 064) has the OK button alone.
        Information = OK
    }
}
