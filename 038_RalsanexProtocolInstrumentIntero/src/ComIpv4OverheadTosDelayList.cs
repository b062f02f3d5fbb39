namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv4OverheadTosDelayList.
    /// </summary>
    [ComImport, Guid("88CAF6CD-62FA-4B0A-A49C-829F2E21ED5B"), CoClass(typeof(ComIpv4OverheadTosDelayListClass))]
    public interface ComIpv4OverheadTosDelayList : IIpv4OverheadTosDelayList
    {
    }
}
