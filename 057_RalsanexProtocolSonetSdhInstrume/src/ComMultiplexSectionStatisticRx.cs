namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DCDE7966-DC8C-5F76-995F-F6543BC61FC2"), CoClass(typeof(ComMultiplexSectionStatisticRxClass))]
    public interface ComMultiplexSectionStatisticRx : IMultiplexSectionStatisticRx, IMultiplexSectionStatisticRxEvents_Event
    {
    }
}
