namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FFCB3F9E-F83F-514E-A779-142AE3688EFD"), CoClass(typeof(ComExternalEthernetConfigurationRxClass))]
    public interface ComExternalEthernetConfigurationRx : IExternalEthernetConfigurationRx, IExternalEthernetConfigurationRxEvents_Event
    {
    }
}
