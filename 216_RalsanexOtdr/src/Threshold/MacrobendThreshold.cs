using System;

namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// A limit on the macrobends of a trace.
    /// </summary>
    [Serializable]
    public partial class MacrobendThreshold : ICloneable
    {
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    
        /// <summary>The two wavelengths whose losses a macrobend is found by.</summary>
        public MacrobendWavelength FirstWavelength { get; set; }

        public MacrobendWavelength SecondWavelength { get; set; }
}
}
