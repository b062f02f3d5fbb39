using System;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// With Flags, Paste (3) equals Cut|Copy and All (5) equals Cut|Delete, so bit tests on these
    /// values overlap.
    /// </summary>
    [Flags]
    public enum EditableFeatureType
    {
        None = 0,
        Cut = 1,
        Copy = 2,
        Paste = 3,
        Delete = 4,
        All = 5
    }
}
