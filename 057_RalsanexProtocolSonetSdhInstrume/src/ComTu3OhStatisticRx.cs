namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("04B06310-48BE-51DF-9D2D-C724E83EB3C4"), CoClass(typeof(ComTu3OhStatisticRxClass))]
    public interface ComTu3OhStatisticRx : ITu3OhStatisticRx, ITu3OhStatisticRxEvents_Event
    {
    }
}
