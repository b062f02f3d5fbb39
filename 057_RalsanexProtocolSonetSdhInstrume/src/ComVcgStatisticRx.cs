namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BC434545-ACBB-48A7-AB68-46778F8B769A"), CoClass(typeof(ComVcgStatisticRxClass))]
    public interface ComVcgStatisticRx : IVcgStatisticRx, IVcgStatisticRxEvents_Event
    {
    }
}
