using System;
using ProtocolDb    = Ralsanex.Protocol.Instrument.DatabaseTypes;
using ProtocolDbBA  = Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Database object that carries the global alarm and error statistic for the test, including
    /// its condition and where the condition applies.
    /// </summary>
    public interface IGlobalAlarmErrorStatistic : ProtocolDb.IDbObject
    {
        #region members
        ProtocolDb.IDbData<Boolean>                          HistoryPresent                 { get; }
        ProtocolDb.IDbData<GlobalAlarmErrorConditionType>    ConditionType                  { get; }
        // Export of this field is intended only for History storage where CSharp enum type
        // is not known forward and so can't be created as expected.
        ProtocolDb.IDbData<String>                           ConditionEnumTypeAsString      { get; }    
        /// <summary>
        /// Holds the enum value by name, the counterpart of the type name above, so both can be
        /// stored without the enum type.
        /// </summary>
        ProtocolDb.IDbData<String>                           ConditionEnumValueAsString     { get; }    
        ProtocolDb.IDbData<IPositionContainer>               Position                       { get; }    

        /// <summary>
        /// Each alarm is held as an alarm container, so it has a history state, a current state and
        /// a seconds count.
        /// </summary>
        ProtocolDb.IDbData<ProtocolDbBA.IAlarmContainer>     LossOfClock                    { get; }
        ProtocolDb.IDbData<ProtocolDbBA.IAlarmContainer>     LossOfClockLiveStatus          { get; }
        ProtocolDb.IDbData<ProtocolDbBA.IAlarmContainer>     LogFull                        { get; }
        #endregion members
    }
}
