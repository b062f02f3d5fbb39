namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of StreamControllerOverviewStatisticRx.
    /// </summary>
    [ComImport, Guid("8DDC672C-962E-4481-9A2D-A688AA48925E"), CoClass(typeof(ComStreamControllerOverviewStatisticRxClass))]
    public interface ComStreamControllerOverviewStatisticRx : IStreamControllerOverviewStatisticRx, IStreamControllerOverviewStatisticRxEvents_Event
    {
    }
}
