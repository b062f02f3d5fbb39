namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7B2C3823-CAE5-5CEC-AACB-1326899FA9FF"), CoClass(typeof(ComExternalEthernetStatisticRxClass))]
    public interface ComExternalEthernetStatisticRx : IExternalEthernetStatisticRx, IExternalEthernetStatisticRxEvents_Event
    {
    }
}
