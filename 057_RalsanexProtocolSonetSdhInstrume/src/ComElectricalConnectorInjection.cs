namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3DF79661-E68A-5DAC-A660-306B6478B07C"), CoClass(typeof(ComElectricalConnectorInjectionClass))]
    public interface ComElectricalConnectorInjection : IElectricalConnectorInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorInjectionEvents_Event
    {
    }
}
