namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E5F29BA4-C04D-5227-9CFF-53854C44C234"), CoClass(typeof(ComOpticalConnectorConfigurationTxClass))]
    public interface ComOpticalConnectorConfigurationTx : IOpticalConnectorConfigurationTx, IOpticalConnectorConfigurationTxEvents_Event
    {
    }
}
