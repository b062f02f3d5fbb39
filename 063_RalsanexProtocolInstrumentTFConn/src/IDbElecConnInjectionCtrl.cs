/*
 * Write-only counterpart of the electrical injection view, with one setter for each alarm and
 * error type and one for the offset status.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnInjectionCtrl : IDbBaseInjectionCtrl
    {
        ElectricalAlarmTypeTx AlarmType { set; }
        ElectricalAlarmTypeTx AlarmBurstType { set; }
        ElectricalErrorTypeTx ManualErrorType { set; }
        ElectricalErrorTypeTx AutomatedErrorType { set; }
        ElectricalErrorTypeTx ErrorBurstType { set; }
        bool FrequencyOffsetStatus { set; }
        /// <summary>
        /// The offset is set by a method that takes a FrequencyOffsetUnit, so a single call
        /// supplies both the unit and the double value behind the offset container.
        /// </summary>
        void SetFrequencyOffset(FrequencyOffsetUnit unit, double offset);
    }
}
