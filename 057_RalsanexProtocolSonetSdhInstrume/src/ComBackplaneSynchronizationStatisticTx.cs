namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D077DF9F-6D94-553E-8D8C-DB725DF639C9"), CoClass(typeof(ComBackplaneSynchronizationStatisticTxClass))]
    public interface ComBackplaneSynchronizationStatisticTx : IBackplaneSynchronizationStatisticTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBackplaneSynchronizationStatisticTxEvents_Event
    {
    }
}
