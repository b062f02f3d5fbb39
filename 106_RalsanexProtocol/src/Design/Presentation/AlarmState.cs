/*
 * Alarm states with explicit values; Inactive and Absent have swapped numbers compared with
 * EReportAlarmState, so integer casts between the two enums mix them up.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Presentation
{
    public enum AlarmState
    {
        Inactive = 0,
        Absent = 1,
        Present = 2
    }
}
