namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1D16971E-DC6F-5E5B-AC4F-0F5CD230AFFF"), CoClass(typeof(ComSdtStatisticRxClass))]
    public interface ComSdtStatisticRx : ISdtStatisticRx, ISdtStatisticRxEvents_Event
    {
    }
}
