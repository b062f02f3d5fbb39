namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("471CB6F9-33D7-525D-AC35-E99D83E22F69"), CoClass(typeof(ComDs1ConfigurationRxClass))]
    public interface ComDs1ConfigurationRx : IDs1ConfigurationRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1ConfigurationRxEvents_Event
    {
    }
}
