/*
 * Write-only counterpart of the optical injection view; the alarm types, laser flag and offset
 * status have setters, while the offset itself goes through SetFrequencyOffset with a unit.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpConnInjectionCtrl : IDbBaseInjectionCtrl
    {
        OpticalAlarmTypeRx AlarmType { set; }
        OpticalAlarmTypeRx AlarmBurstType { set; }
        bool LaserStatus { set; }
        bool FrequencyOffsetStatus { set; }
        void SetFrequencyOffset(FrequencyOffsetUnit unit, double offset);
    }
}
