namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamVoiceProfileInjection.
    /// </summary>
    [ComImport, Guid("367B9F9D-1D22-457E-A7DD-1BDEA2DD4B24"), CoClass(typeof(ComTrafficStreamVoiceProfileInjectionClass))]
    public interface ComTrafficStreamVoiceProfileInjection : ITrafficStreamVoiceProfileInjection, ITrafficStreamVoiceProfileInjectionEvents_Event
    {
    }
}
