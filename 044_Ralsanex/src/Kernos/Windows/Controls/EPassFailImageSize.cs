namespace Ralsanex.Kernos.Windows.Controls
{
    public enum EPassFailImageSize
    {
        Size16X16
    }
}
