namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>Which value stands for the samples that fall on one pixel column.</summary>
    public enum SamplesYValueIndexMode
    {
        Mean,
        Maximum,
        Minimum,
    }
}
