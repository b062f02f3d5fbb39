namespace Ralsanex.Kernos.Windows.Controls
{
    public enum EPassFailImageSize
    {
        Size16X16,
        // Sizes of the frame analyzer and EtherSAM verdicts; both draw the larger Pass and Fail images.
        Normal,
        Large
    }
}
