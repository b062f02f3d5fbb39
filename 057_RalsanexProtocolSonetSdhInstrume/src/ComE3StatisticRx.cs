namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1CADD6FE-0248-5883-B529-59469FA9490D"), CoClass(typeof(ComE3StatisticRxClass))]
    public interface ComE3StatisticRx : IE3StatisticRx, IE3StatisticRxEvents_Event
    {
    }
}
