namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of StreamControllerThresholdStatistic.
    /// </summary>
    [ComImport, Guid("D3F2E5F2-719F-59C6-9B2C-F6B19A74E41C"), CoClass(typeof(ComStreamControllerThresholdStatisticClass))]
    public interface ComStreamControllerThresholdStatistic : IStreamControllerThresholdStatistic, IStreamControllerThresholdStatisticEvents_Event
    {
    }
}
