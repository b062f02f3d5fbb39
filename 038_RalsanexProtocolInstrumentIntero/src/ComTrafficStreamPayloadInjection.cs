namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamPayloadInjection.
    /// </summary>
    [ComImport, Guid("BCC20B71-81B6-4802-8EC7-5F0D70B84BD4"), CoClass(typeof(ComTrafficStreamPayloadInjectionClass))]
    public interface ComTrafficStreamPayloadInjection : ITrafficStreamPayloadInjection, ITrafficStreamPayloadInjectionEvents_Event
    {
    }
}
