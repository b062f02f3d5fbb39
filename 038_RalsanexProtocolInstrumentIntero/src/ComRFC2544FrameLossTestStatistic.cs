namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossTestStatistic.
    /// </summary>
    [ComImport, Guid("B64C0A5D-60BC-4EFF-9C81-323516136329"), CoClass(typeof(ComRFC2544FrameLossTestStatisticClass))]
    public interface ComRFC2544FrameLossTestStatistic : IRFC2544FrameLossTestStatistic, IRFC2544FrameLossTestStatisticEvents_Event
    {
    }
}
