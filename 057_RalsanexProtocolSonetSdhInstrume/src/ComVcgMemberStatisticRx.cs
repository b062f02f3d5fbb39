namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("36CA8354-151F-4707-8DA2-4A4A7AF9D5D0"), CoClass(typeof(ComVcgMemberStatisticRxClass))]
    public interface ComVcgMemberStatisticRx : IVcgMemberStatisticRx, IVcgMemberStatisticRxEvents_Event
    {
    }
}
