namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamJitterPacketList.
    /// </summary>
    [ComImport, Guid("05969E2B-D319-46C0-9A06-43CBFB676A1C"), CoClass(typeof(ComTrafficStreamJitterPacketListClass))]
    public interface ComTrafficStreamJitterPacketList : ITrafficStreamJitterPacketList
    {
    }
}
