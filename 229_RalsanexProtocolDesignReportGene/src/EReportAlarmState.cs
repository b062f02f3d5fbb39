namespace Ralsanex.Protocol.Design.ReportGenerator
{
   /// <summary>
   /// Represents alarm rendering state options.
   /// </summary>
   public enum EReportAlarmState
   {
      /// <summary>
      /// Members number from 0 in declaration order; SetLed handles each by name.
      /// </summary>
      ReportAlarmStateAbsent,
      ReportAlarmStateInactive,
      ReportAlarmStatePresent
   }
}
