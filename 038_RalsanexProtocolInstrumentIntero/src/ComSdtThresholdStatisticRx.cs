namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SdtThresholdStatisticRx.
    /// </summary>
    [ComImport, Guid("E3048EF1-EB8A-5817-BAAA-4125832ECCB8"), CoClass(typeof(ComSdtThresholdStatisticRxClass))]
    public interface ComSdtThresholdStatisticRx : Ralsanex.Protocol.Instrument.Interop.ISdtThresholdStatisticRx, Ralsanex.Protocol.Instrument.Interop.ISdtThresholdStatisticRxEvents_Event
    {
    }
}
