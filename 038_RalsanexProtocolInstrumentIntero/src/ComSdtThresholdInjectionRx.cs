namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SdtThresholdInjectionRx.
    /// </summary>
    [ComImport, Guid("3BA440BB-B089-58DD-9C1C-6D7FEDE9B75C"), CoClass(typeof(ComSdtThresholdInjectionRxClass))]
    public interface ComSdtThresholdInjectionRx : Ralsanex.Protocol.Instrument.Interop.ISdtThresholdInjectionRx, Ralsanex.Protocol.Instrument.Interop.ISdtThresholdInjectionRxEvents_Event
    {
    }
}
