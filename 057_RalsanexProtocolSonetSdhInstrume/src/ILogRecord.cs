namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>A record of the test logger: its source and field, count (a COM currency), rate, time and duration (seconds), type and status.</summary>
    [ComImport, Guid("76260BAF-A29E-51FC-9D82-8E0CA531425B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ILogRecord
    {
        [DispId(1)]
        string Source { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string Field { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        object Count { [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(4)]
        double Rate { get; }
        [DispId(5)]
        int Identifier { get; }
        [DispId(6)]
        int Time { get; }
        [DispId(7)]
        int Duration { get; }
        [DispId(8)]
        ELogRecordType Type { get; }
        [DispId(9)]
        EAlarmState Status { get; }
    }
}
