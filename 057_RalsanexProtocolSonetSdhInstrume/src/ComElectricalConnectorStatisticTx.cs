namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("090B7250-A19F-55AF-A8B0-2C1FAF36199C"), CoClass(typeof(ComElectricalConnectorStatisticTxClass))]
    public interface ComElectricalConnectorStatisticTx : IElectricalConnectorStatisticTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorStatisticTxEvents_Event
    {
    }
}
