namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of EniuADCStatisticRx.
    /// </summary>
    [ComImport, Guid("73F07325-60FA-4B48-8985-C692B73EB09E"), CoClass(typeof(ComEniuADCStatisticRxClass))]
    public interface ComEniuADCStatisticRx : IEniuADCStatisticRx, IEniuADCStatisticRxEvents_Event
    {
    }
}
