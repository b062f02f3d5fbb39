namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MacStatisticTx.
    /// </summary>
    [ComImport, Guid("1527BFBB-FB01-5495-AC7C-86F785579A54"), CoClass(typeof(ComMacStatisticTxClass))]
    public interface ComMacStatisticTx : IMacStatisticTx, IMacStatisticTxEvents_Event
    {
    }
}
