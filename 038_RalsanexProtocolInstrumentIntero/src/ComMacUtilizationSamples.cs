namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MacUtilizationSamples.
    /// </summary>
    [ComImport, Guid("57B7DDB9-2073-5916-9AEA-6FCEF63C4AA1"), CoClass(typeof(ComMacUtilizationSamplesClass))]
    public interface ComMacUtilizationSamples : IMacUtilizationSamples, IMacUtilizationSamplesEvents_Event
    {
    }
}
