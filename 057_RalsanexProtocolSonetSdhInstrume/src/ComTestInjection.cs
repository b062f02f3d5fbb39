namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1014A0C4-0208-42B6-9A8B-2ABDB017203C"), CoClass(typeof(ComTestInjectionClass))]
    public interface ComTestInjection : ITestInjection, ITestInjectionEvents_Event
    {
    }
}
