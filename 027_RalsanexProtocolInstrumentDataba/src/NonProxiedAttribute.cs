using System;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// This attribute is to be used by data who wishes to declare
    /// to IDataProxyFactory that no proxy for this class should be created.
    /// 
    /// This can be useful for a data implementing the interface as also
    /// being used heavily within implicit instances.
    /// </summary>
    public class NonProxiedAttribute :
        Attribute
    {
        /// <summary>
        /// Construct
        /// </summary>
        public NonProxiedAttribute()
        {
        }
    }
}
