namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Condition type of the global alarm and error statistic
   /// </summary>
   public enum GlobalAlarmErrorConditionType
   {
      /// <summary>
      /// Inactive
      /// </summary>
      Inactive,
      /// <summary>
      /// No condition
      /// </summary>
      None,
      /// <summary>
      /// Multiple conditions
      /// </summary>
      Multiple,
      /// <summary>
      /// Alarm condition
      /// </summary>
      AlarmType,
      /// <summary>
      /// Error condition
      /// </summary>
      ErrorType,

      /// <summary>
      /// Conditions the instrument reports in detail: the skew offset, end and preamble alarms
      /// (shown by their type name), an alarm of a layer (translated through the alarm tables),
      /// bad input data, an error raised after the start, and no alarm with details.
      /// </summary>
      SOffsetAlarm,
      SEndAlarm,
      SPreambleAlarm,
      XErrorAlarm,
      BadInputDataAlarm,
      GlobalErrorAfterStart,
      NoAlarmDetailled
   }
}
