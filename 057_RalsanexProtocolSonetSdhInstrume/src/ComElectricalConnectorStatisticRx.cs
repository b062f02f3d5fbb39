namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("671DB508-F599-511A-9B7C-73C101B49A4A"), CoClass(typeof(ComElectricalConnectorStatisticRxClass))]
    public interface ComElectricalConnectorStatisticRx : IElectricalConnectorStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorStatisticRxEvents_Event
    {
    }
}
