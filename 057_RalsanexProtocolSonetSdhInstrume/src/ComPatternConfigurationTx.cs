namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FB76ABFA-4D83-561B-9ADE-A0C77042E466"), CoClass(typeof(ComPatternConfigurationTxClass))]
    public interface ComPatternConfigurationTx : IPatternConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternConfigurationTxEvents_Event
    {
    }
}
