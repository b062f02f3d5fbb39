namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7B2051B3-4EDA-5E72-8FE5-893125450969"), CoClass(typeof(ComEpmsStatisticRxClass))]
    public interface ComEpmsStatisticRx : IEpmsStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IEpmsStatisticRxEvents_Event
    {
    }
}
