namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("026E7613-2C83-5647-9BCB-79CF0874595C"), CoClass(typeof(ComExternalTimingStatisticTxClass))]
    public interface ComExternalTimingStatisticTx : IExternalTimingStatisticTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingStatisticTxEvents_Event
    {
    }
}
