namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OpticalConnectorConfigurationTx.
    /// </summary>
    [ComImport, Guid("DF01AD13-A0D4-4DF7-A975-A72D877172CA"), CoClass(typeof(ComOpticalConnectorConfigurationTxClass))]
    public interface ComOpticalConnectorConfigurationTx : IOpticalConnectorConfigurationTx, IOpticalConnectorConfigurationTxEvents_Event
    {
    }
}
