namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B0FC5F3E-EB39-5D7D-B199-C87FCAAAFBD5"), CoClass(typeof(ComTu3StatisticRxClass))]
    public interface ComTu3StatisticRx : ITu3StatisticRx, ITu3StatisticRxEvents_Event
    {
    }
}
