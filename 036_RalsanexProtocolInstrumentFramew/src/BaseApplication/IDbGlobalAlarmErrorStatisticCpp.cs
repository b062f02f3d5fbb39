using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Defines interface to globale alarm and error statistics shared accros all applications
   /// </summary>
   public interface IDbGlobalAlarmErrorStatisticCpp : IDbObject
   {
      /// <summary>
      /// LOC alarm container to be informed about LOC state
      /// </summary>
      IDbData<IAlarmContainer> LossOfClock
      {
         // Set apart from LossOfClockLiveStatus: this one is the alarm container and the other is
         // the live state.
         get;
      }

      /// <summary>
      /// LOC Live status alarm container to be informed about LOC state
      /// </summary>
      IDbData<IAlarmContainer> LossOfClockLiveStatus
      {
         get;
      }

      /// <summary>
      /// Log full alarm container to be informed about Log full
      /// </summary>
      IDbData<IAlarmContainer> LogFull
      {
         get;
      }

	   /// <summary>
      /// History present state to activate the alarm
      /// </summary>
      IDbData<bool> HistoryPresent
      {
         // This is a plain flag; the alarm containers carry the detailed state.
         get;
      }

      /// <summary>
      /// ConditionType to be used
      /// </summary>
      IDbData<GlobalAlarmErrorConditionType> ConditionType
      {
         // This sets the meaning of the following enum fields, for example Multiple or Inactive.
         get;
      }

      /// <summary>
      /// EnumType as string
      /// </summary>
      IDbData<string> ConditionEnumTypeAsString
      {
         // This carries the condition's enum type name as text, paired with the numeric value in
         // ConditionEnumValue.
         get;
      }

      /// <summary>
      /// EnumType as value
      /// </summary>
      IDbData<int> ConditionEnumValue
      {
         // This is an int, so a reader needs ConditionEnumTypeAsString to interpret it.
         get;
      }

      ///<summary>
      /// Delected on-full Object Name
      ///</summary>
      IDbData<string> DetectedOnfullObjectName
      {
         get;
      }
   }
}
