using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern Single Port Alarms and Errors Report View
   /// </summary>
   public interface IPatternSinglePortAlarmsErrorsView : IApplicationViewContent
   {
      /// <summary>
      /// Gets the Device Loss Of Signal Alarm error appendage view item
      /// </summary>
      IAlarmErrorAppendageViewItem PatternLossAlarmViewItem { get; }

      /// <summary>
      /// Gets the Bit-Error option error view item
      /// </summary>
      IAlarmErrorAppendageViewItem BitErrorViewItem { get; } 
   }
}
