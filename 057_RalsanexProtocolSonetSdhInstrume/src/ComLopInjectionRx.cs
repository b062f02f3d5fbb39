namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("CAE3B071-19E0-4E8C-BE8D-B17E32346FA5"), CoClass(typeof(ComLopInjectionRxClass))]
    public interface ComLopInjectionRx : ILopInjectionRx, ILopInjectionRxEvents_Event
    {
    }
}
