namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    using System;

    /// <summary>
    /// 
    /// This annotation indicates that an interface or class is thread-safe.  This means that it is acceptable to have multiple threads
    /// request read or write operations simultaneously.
    /// 
    /// </summary>
    public class ThreadSafeAttribute : Attribute
    {
    }
}
