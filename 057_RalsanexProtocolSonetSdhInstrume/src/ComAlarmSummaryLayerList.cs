namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("ECDE7A7A-E959-4A56-880C-2CED794B1171"), CoClass(typeof(ComAlarmSummaryLayerListClass))]
    public interface ComAlarmSummaryLayerList : IAlarmSummaryLayerList
    {
    }
}
