using System;

namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// A limit on the macrobends of a trace.
    /// </summary>
    [Serializable]
    public class MacrobendThreshold : ICloneable
    {
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
