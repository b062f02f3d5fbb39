namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamSequenceStatisticRx.
    /// </summary>
    [ComImport, Guid("DAF2E494-8947-4CBC-8B88-DCCA8DFD8BF0"), CoClass(typeof(ComTrafficStreamSequenceStatisticRxClass))]
    public interface ComTrafficStreamSequenceStatisticRx : ITrafficStreamSequenceStatisticRx, ITrafficStreamSequenceStatisticRxEvents_Event
    {
    }
}
