namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Outline of a ScrollerControl.
    /// </summary>
    public enum ScrollerShape
    {
        RoundedCorners,
        NoRoundedCorner
    }
}
