namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C23160F8-0FA2-5FFA-89EC-B744A992498D"), CoClass(typeof(ComHopStatisticRxClass))]
    public interface ComHopStatisticRx : IHopStatisticRx, IHopStatisticRxEvents_Event
    {
    }
}
