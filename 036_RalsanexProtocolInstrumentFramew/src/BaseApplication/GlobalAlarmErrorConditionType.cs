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
      ErrorType
   }
}
