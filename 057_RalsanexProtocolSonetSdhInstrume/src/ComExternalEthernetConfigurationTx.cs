namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E937380E-ADC1-5FFC-B57B-257A3B6E23CF"), CoClass(typeof(ComExternalEthernetConfigurationTxClass))]
    public interface ComExternalEthernetConfigurationTx : IExternalEthernetConfigurationTx, IExternalEthernetConfigurationTxEvents_Event
    {
    }
}
