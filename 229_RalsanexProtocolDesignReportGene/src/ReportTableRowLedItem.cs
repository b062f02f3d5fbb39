/*
 * Turns a LED state into the display text of a table row item, from an alarm state, a bool or no
 * argument. Each constructor and setter only overwrites the inherited Text, so the last call wins.
 */
namespace Ralsanex.Protocol.Design.ReportGenerator
{
   /// <summary>
   /// This class allow to set led-based item in a ReportTableRow.
   /// </summary>
   public class ReportTableRowLedItem : ReportTableRowItem
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="state">The led state.</param>
      public ReportTableRowLedItem(EReportAlarmState state)
      {
         SetLed(state);
      }

      /// <summary>
      /// This constructor gives "On" or "Off", unlike SetLed(bool), which gives "Present" or
      /// "Inactive".
      /// </summary>
      public ReportTableRowLedItem(bool state)
      {
         Text = (state ? "On" : "Off");
      }

      /// <summary>
      /// Constructor (inactive).
      /// </summary>
      public ReportTableRowLedItem()
      {
         Text = "Inactive";
      }

      public void SetLed(EReportAlarmState state)
      {
         // A value outside the three named cases leaves Text unchanged, for example the "---" set
         // by the base constructor.
         switch(state)
         {
            case EReportAlarmState.ReportAlarmStateAbsent:
               Text="Absent";
               break;
            case EReportAlarmState.ReportAlarmStateInactive:
               Text="Inactive";
               break;
            case EReportAlarmState.ReportAlarmStatePresent:
               Text="Present";
               break;
         }
      }

      public void SetLed(bool state)
      {
         if(state)
            Text="Present";
         else
            Text="Inactive";
      }
   }
}
