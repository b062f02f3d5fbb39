namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("CFFE4B11-56B5-5F16-BC9B-AB8CB6C3AED3"), CoClass(typeof(ComTu3OhInjectionClass))]
    public interface ComTu3OhInjection : ITu3OhInjection, ITu3OhInjectionEvents_Event
    {
    }
}
