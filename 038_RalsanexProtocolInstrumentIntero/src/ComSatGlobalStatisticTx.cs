namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatGlobalStatisticTx.
    /// </summary>
    [ComImport, Guid("0F621398-3C8D-5C90-A6B4-CA67E3CEC977"), CoClass(typeof(ComSatGlobalStatisticTxClass))]
    public interface ComSatGlobalStatisticTx : ISatGlobalStatisticTx, ISatGlobalStatisticTxEvents_Event
    {
    }
}
