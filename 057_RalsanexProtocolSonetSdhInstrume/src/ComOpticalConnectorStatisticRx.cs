namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7A7B6439-E477-53BC-820C-E80A7C743089"), CoClass(typeof(ComOpticalConnectorStatisticRxClass))]
    public interface ComOpticalConnectorStatisticRx : IOpticalConnectorStatisticRx, IOpticalConnectorStatisticRxEvents_Event
    {
    }
}
