namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RscViewStatistic.
    /// </summary>
    [ComImport, Guid("DEF2AE1D-699F-5B0C-AA90-E46734BB0B16"), CoClass(typeof(ComRscViewStatisticClass))]
    public interface ComRscViewStatistic : IRscViewStatistic, IRscViewStatisticEvents_Event
    {
    }
}
