namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of EpmsStatisticRx.
    /// </summary>
    [ComImport, Guid("63A84AA8-6ACD-4735-8575-D11FF067260C"), CoClass(typeof(ComEpmsStatisticRxClass))]
    public interface ComEpmsStatisticRx : IEpmsStatisticRx, IEpmsStatisticRxEvents_Event
    {
    }
}
