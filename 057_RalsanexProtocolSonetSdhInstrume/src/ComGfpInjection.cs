namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9C29D60B-4EF2-5572-A4F8-D2A529F1674E"), CoClass(typeof(ComGfpInjectionClass))]
    public interface ComGfpInjection : IGfpInjection, IGfpInjectionEvents_Event
    {
    }
}
