namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("617BD7B7-2B21-4A2D-B1EC-61FC41CFF229"), CoClass(typeof(ComLopInjectionClass))]
    public interface ComLopInjection : ILopInjection, ILopInjectionEvents_Event
    {
    }
}
