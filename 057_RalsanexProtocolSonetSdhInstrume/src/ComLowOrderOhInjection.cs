namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("94571BBA-8AF8-4CDC-A963-78D56E2DCB3B"), CoClass(typeof(ComLowOrderOhInjectionClass))]
    public interface ComLowOrderOhInjection : ILowOrderOhInjection, ILowOrderOhInjectionEvents_Event
    {
    }
}
