namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestTimerInjection.
    /// </summary>
    [ComImport, Guid("29E191EC-AE58-49C7-A194-373D04639C29"), CoClass(typeof(ComTestTimerInjectionClass))]
    public interface ComTestTimerInjection : ITestTimerInjection, ITestTimerInjectionEvents_Event
    {
    }
}
