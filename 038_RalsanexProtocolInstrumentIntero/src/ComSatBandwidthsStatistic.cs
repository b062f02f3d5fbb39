namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatBandwidthsStatistic.
    /// </summary>
    [ComImport, Guid("3A51E9FE-8958-5779-9C22-1DE1B570EB4E"), CoClass(typeof(ComSatBandwidthsStatisticClass))]
    public interface ComSatBandwidthsStatistic : ISatBandwidthsStatistic, ISatBandwidthsStatisticEvents_Event
    {
    }
}
