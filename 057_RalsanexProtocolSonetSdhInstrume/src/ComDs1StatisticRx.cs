namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("001FF055-E6C0-5058-AFB5-6A385183E6F1"), CoClass(typeof(ComDs1StatisticRxClass))]
    public interface ComDs1StatisticRx : IDs1StatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1StatisticRxEvents_Event
    {
    }
}
