namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamOverviewStatisticRx.
    /// </summary>
    [ComImport, Guid("3B58EBE0-BE23-4DED-A011-A1D898E9C91C"), CoClass(typeof(ComTrafficStreamOverviewStatisticRxClass))]
    public interface ComTrafficStreamOverviewStatisticRx : ITrafficStreamOverviewStatisticRx, ITrafficStreamOverviewStatisticRxEvents_Event
    {
    }
}
