namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of WisStatisticRx.
    /// </summary>
    [ComImport, Guid("8BD20158-E45B-41A0-8F9D-05D34690A5D1"), CoClass(typeof(ComWisStatisticRxClass))]
    public interface ComWisStatisticRx : IWisStatisticRx, IWisStatisticRxEvents_Event
    {
    }
}
