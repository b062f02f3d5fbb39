namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F4A98D41-93FA-5A64-8EA0-208A40BFE75A"), CoClass(typeof(ComBackplaneSynchronizationConfigurationTxClass))]
    public interface ComBackplaneSynchronizationConfigurationTx : IBackplaneSynchronizationConfigurationTx, IBackplaneSynchronizationConfigurationTxEvents_Event
    {
    }
}
