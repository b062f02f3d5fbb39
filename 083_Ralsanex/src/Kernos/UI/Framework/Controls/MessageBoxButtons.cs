namespace Ralsanex.Kernos.UI.Framework.Controls
{
    public enum MessageBoxButtons
    {
        OK,
        Ok = OK,
        OkCancel,
        YesNo,
        YesNoCancel,
        RetryCancel
    }
}
