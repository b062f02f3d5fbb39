namespace Ralsanex.Kernos.Windows.Controls
{
    public enum EPassFailImageSize
    {
        Size16X16,
        // The name 116's test status control gives the 16x16 images.
        Small = Size16X16,
        // Sizes of the frame analyzer and EtherSAM verdicts; both draw the larger Pass and Fail images.
        Normal,
        Large
    }
}
