namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of StreamControllerThresholdInjection.
    /// </summary>
    [ComImport, Guid("6A98737E-6CF1-5ACE-B8EA-27C65E0C5677"), CoClass(typeof(ComStreamControllerThresholdInjectionClass))]
    public interface ComStreamControllerThresholdInjection : IStreamControllerThresholdInjection, IStreamControllerThresholdInjectionEvents_Event
    {
    }
}
