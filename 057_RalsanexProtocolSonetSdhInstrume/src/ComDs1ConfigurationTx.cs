namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("41D1EB77-42D7-5F8C-AE00-5FC950C79923"), CoClass(typeof(ComDs1ConfigurationTxClass))]
    public interface ComDs1ConfigurationTx : IDs1ConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1ConfigurationTxEvents_Event
    {
    }
}
