namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("29517231-ADCD-5925-8B5C-0A8C7162C421"), CoClass(typeof(ComPatternInjectionClass))]
    public interface ComPatternInjection : IPatternInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternInjectionEvents_Event
    {
    }
}
