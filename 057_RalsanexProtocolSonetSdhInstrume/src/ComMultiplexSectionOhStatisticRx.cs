namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("671F92A7-E488-5241-8DF6-A2A5EFB1C916"), CoClass(typeof(ComMultiplexSectionOhStatisticRxClass))]
    public interface ComMultiplexSectionOhStatisticRx : IMultiplexSectionOhStatisticRx, IMultiplexSectionOhStatisticRxEvents_Event
    {
    }
}
