using System;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// Which markers move together: a marker and its sub-marker (Aa, Bb), both pairs (AaBb), or all
    /// four (All).
    /// </summary>
    [Flags]
    public enum LockMode
    {
        None = 0,
        Aa = 1,
        Bb = 2,
        AaBb = Aa | Bb,
        All = AaBb | 4,
    }
}
