/*
 * Alarm states from Inactive at 0 to Blinking at 4, used by the alarm and error containers.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public enum AlarmState
    {
        Inactive,
        Absent,
        Present,
        Masked,
        Blinking
    }
}
