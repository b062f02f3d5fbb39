namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PcsThresholdStatistic.
    /// </summary>
    [ComImport, Guid("C19D7EA9-648D-4EFD-93E4-EAAAEDBBD9EE"), CoClass(typeof(ComPcsThresholdStatisticClass))]
    public interface ComPcsThresholdStatistic : IPcsThresholdStatistic, IPcsThresholdStatisticEvents_Event
    {
    }
}
