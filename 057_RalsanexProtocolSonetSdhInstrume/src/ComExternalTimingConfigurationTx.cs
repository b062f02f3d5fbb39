namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B0E85579-9B46-5291-8309-28DD0EB397C6"), CoClass(typeof(ComExternalTimingConfigurationTxClass))]
    public interface ComExternalTimingConfigurationTx : IExternalTimingConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingConfigurationTxEvents_Event
    {
    }
}
