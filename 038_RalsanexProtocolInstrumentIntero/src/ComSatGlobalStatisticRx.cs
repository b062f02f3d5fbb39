namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatGlobalStatisticRx.
    /// </summary>
    [ComImport, Guid("15C73669-4726-523F-AA42-9D751F685A19"), CoClass(typeof(ComSatGlobalStatisticRxClass))]
    public interface ComSatGlobalStatisticRx : ISatGlobalStatisticRx, ISatGlobalStatisticRxEvents_Event
    {
    }
}
