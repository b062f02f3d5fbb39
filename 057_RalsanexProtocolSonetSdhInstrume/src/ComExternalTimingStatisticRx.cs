namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0BEA55B3-4A99-5BB3-8D69-89D21260EC9E"), CoClass(typeof(ComExternalTimingStatisticRxClass))]
    public interface ComExternalTimingStatisticRx : IExternalTimingStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingStatisticRxEvents_Event
    {
    }
}
