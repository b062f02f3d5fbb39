namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("62151262-30AC-559B-82F6-FBA1520AA0E4"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAlarmSummaryLayer
    {
        [DispId(1)]
        EAlarmState Current { get; }
        [DispId(2)]
        EAlarmState History { get; }
        [DispId(3)]
        EAlarmSummaryLayer LayerId { get; }
    }
}
