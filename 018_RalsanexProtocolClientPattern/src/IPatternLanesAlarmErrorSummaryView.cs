using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern configuration page View
   /// </summary>
   public interface IPatternLanesAlarmErrorSummaryView : IApplicationViewContent
   {
      /// <summary>
      /// Gets the Device Loss Alarm for lanes
      /// </summary>
      /// <param name="index">index of the lane</param>
      /// <returns>IAlarmErrorAppendageViewItem</returns>
      IAlarmErrorAppendageViewItem PatternLossAlmLane(int index);

      /// <summary>
      /// Gets the Bit error Alarm for lanes
      /// </summary>
      /// <param name="index">index of the lane</param>
      /// <returns>IAlarmErrorAppendageViewItem</returns>
      IAlarmErrorAppendageViewItem BitErrorLaneAlmLane(int index);

      /// <summary>
      /// Gets the Mismatch error Alarm for lanes
      /// </summary>
      /// <param name="index">index of the lane</param>
      /// <returns>IAlarmErrorAppendageViewItem</returns>
      IAlarmErrorAppendageViewItem MismatchLaneAlmLane(int index);

      /// <summary>
      /// Gets the Mismatch error Alarm for lanes with low prio
      /// </summary>
      /// <param name="index">index of the lane</param>
      /// <returns>IAlarmErrorAppendageViewItem</returns>
      IAlarmErrorAppendageViewItem Mismatch1LaneAlmLane(int index);

      /// <summary>
      /// Gets the Mismatch1 error Selector
      /// </summary>
      IListViewItem Mismatch1SelectorCb { get; }


      /// <summary>
      /// Gets the Mismatch0 error Selector
      /// </summary>
      IListViewItem Mismatch0SelectorCb { get; }


      /// <summary>
      /// Gets the Bit error Selector
      /// </summary>
      IListViewItem BitErrorSelectorCb { get; }

      /// <summary>
      /// Set the number of lanes to display
      /// </summary>
      /// <param name="nbLanes">number of lanes</param>
      void SetNumberOfLanes(int nbLanes);

      /// <summary>
      /// Sets the label for the lanes
      /// </summary>
      /// <param name="LaneLabel">label for the lane</param>
      void SetLanelabel(string LaneLabel);
   }
}
