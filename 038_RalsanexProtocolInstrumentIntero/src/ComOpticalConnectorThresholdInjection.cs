namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OpticalConnectorThresholdInjection.
    /// </summary>
    [ComImport, Guid("86D42C32-726A-41AB-B197-A593B70DC82D"), CoClass(typeof(ComOpticalConnectorThresholdInjectionClass))]
    public interface ComOpticalConnectorThresholdInjection : IOpticalConnectorThresholdInjection, IOpticalConnectorThresholdInjectionEvents_Event
    {
    }
}
