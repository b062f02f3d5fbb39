namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9B098E2B-0B29-5EE0-956A-68E6A28453B8"), CoClass(typeof(ComOpticalConnectorStatisticTxClass))]
    public interface ComOpticalConnectorStatisticTx : IOpticalConnectorStatisticTx, IOpticalConnectorStatisticTxEvents_Event
    {
    }
}
