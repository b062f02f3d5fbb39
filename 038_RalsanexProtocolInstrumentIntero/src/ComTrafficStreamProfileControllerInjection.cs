namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamProfileControllerInjection.
    /// </summary>
    [ComImport, Guid("6C466A58-ACDC-4F45-A295-FF4B33E8D4A6"), CoClass(typeof(ComTrafficStreamProfileControllerInjectionClass))]
    public interface ComTrafficStreamProfileControllerInjection : ITrafficStreamProfileControllerInjection, ITrafficStreamProfileControllerInjectionEvents_Event
    {
    }
}
