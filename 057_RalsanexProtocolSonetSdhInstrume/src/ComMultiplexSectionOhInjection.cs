namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DB7192D1-A0AD-56D6-A376-C344CF1D94B3"), CoClass(typeof(ComMultiplexSectionOhInjectionClass))]
    public interface ComMultiplexSectionOhInjection : IMultiplexSectionOhInjection, IMultiplexSectionOhInjectionEvents_Event
    {
    }
}
