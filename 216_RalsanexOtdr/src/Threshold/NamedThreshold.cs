using System;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// A threshold value under a name (the name of an element template, for example).
    /// </summary>
    [Serializable]
    public class NamedThreshold : ICloneable
    {
        public string Name { get; set; }

        public ThresholdValue Value { get; set; }

        public virtual object Clone()
        {
            NamedThreshold clone = (NamedThreshold)this.MemberwiseClone();
            clone.Value = this.Value == null ? null : (ThresholdValue)this.Value.Clone();
            return clone;
        }
    }
}
