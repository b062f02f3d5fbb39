namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8207E641-EE70-5F59-951B-45FF97CFEEE8"), CoClass(typeof(ComExternalEthernetStatisticTxClass))]
    public interface ComExternalEthernetStatisticTx : IExternalEthernetStatisticTx, IExternalEthernetStatisticTxEvents_Event
    {
    }
}
