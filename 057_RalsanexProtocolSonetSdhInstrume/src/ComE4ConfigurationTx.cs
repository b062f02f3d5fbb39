namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C70EE50A-3015-5FD0-8020-738E435AF24B"), CoClass(typeof(ComE4ConfigurationTxClass))]
    public interface ComE4ConfigurationTx : IE4ConfigurationTx, IE4ConfigurationTxEvents_Event
    {
    }
}
