namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MacStatisticRx.
    /// </summary>
    [ComImport, Guid("6F8667C0-7B59-4BD6-AEDC-D53430146945"), CoClass(typeof(ComMacStatisticRxClass))]
    public interface ComMacStatisticRx : IMacStatisticRx, IMacStatisticRxEvents_Event
    {
    }
}
