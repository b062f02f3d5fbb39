namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SdtConfigurationRx.
    /// </summary>
    [ComImport, Guid("6F374598-283B-49BE-80F6-BABC19BB198F"), CoClass(typeof(ComSdtConfigurationRxClass))]
    public interface ComSdtConfigurationRx : ISdtConfigurationRx, ISdtConfigurationRxEvents_Event
    {
    }
}
