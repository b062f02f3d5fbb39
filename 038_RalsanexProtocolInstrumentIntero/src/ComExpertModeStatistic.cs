namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ExpertModeStatistic.
    /// </summary>
    [ComImport, Guid("77877C64-53E5-5EAE-9647-791E9CC6660C"), CoClass(typeof(ComExpertModeStatisticClass))]
    public interface ComExpertModeStatistic : IExpertModeStatistic, IExpertModeStatisticEvents_Event
    {
    }
}
