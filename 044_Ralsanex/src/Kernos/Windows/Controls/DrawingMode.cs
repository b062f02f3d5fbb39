namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// How an XButton draws its background: Standard raised and sunken, or Custom from its
    /// normal, hover and pressed images.
    /// </summary>
    public enum DrawingMode
    {
        Standard,
        Custom
    }
}
