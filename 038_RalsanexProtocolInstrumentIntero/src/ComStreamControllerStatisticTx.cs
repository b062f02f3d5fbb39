namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of StreamControllerStatisticTx.
    /// </summary>
    [ComImport, Guid("DFDCBBDA-2E79-52B6-B18C-6232618F6F80"), CoClass(typeof(ComStreamControllerStatisticTxClass))]
    public interface ComStreamControllerStatisticTx : IStreamControllerStatisticTx, IStreamControllerStatisticTxEvents_Event
    {
    }
}
