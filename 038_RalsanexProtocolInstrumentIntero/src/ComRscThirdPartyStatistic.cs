namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RscThirdPartyStatistic.
    /// </summary>
    [ComImport, Guid("E95ED305-17F3-525B-9A5B-C5D32A538C7A"), CoClass(typeof(ComRscThirdPartyStatisticClass))]
    public interface ComRscThirdPartyStatistic : global::Ralsanex.Protocol.Instrument.Interop.IRscThirdPartyStatistic, IRscThirdPartyStatisticEvents_Event
    {
    }
}
