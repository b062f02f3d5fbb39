namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3AC6BCB0-4479-5261-A2EF-551103A4869E"), CoClass(typeof(ComVcgConfigurationTxClass))]
    public interface ComVcgConfigurationTx : IVcgConfigurationTx, IVcgConfigurationTxEvents_Event
    {
    }
}
