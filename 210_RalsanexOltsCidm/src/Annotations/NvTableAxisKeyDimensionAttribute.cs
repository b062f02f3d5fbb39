using System;

namespace Ralsanex.Kernos.Annotations
{
    /// <summary>
    /// Documents the dimension of the key of a table axis of the exchange data model (metadata read by schema tools).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
    public sealed class NvTableAxisKeyDimensionAttribute : Attribute
    {
        public NvTableAxisKeyDimensionAttribute(AxisKeyDimension dimension)
        {
            this.Dimension = dimension;
        }

        public AxisKeyDimension Dimension { get; private set; }
    }
}
