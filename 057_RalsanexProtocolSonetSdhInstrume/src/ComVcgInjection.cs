namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DDE7C3F3-D093-5DCE-8D7E-407EA873FCED"), CoClass(typeof(ComVcgInjectionClass))]
    public interface ComVcgInjection : IVcgInjection, IVcgInjectionEvents_Event
    {
    }
}
