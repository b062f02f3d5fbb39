namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossStatisticElem.
    /// </summary>
    [ComImport, Guid("90CB224A-FD32-52FB-9163-9E5D166C29D3")]
    public interface ComRFC2544FrameLossStatisticElem : IRFC2544FrameLossStatisticElem
    {
    }
}
