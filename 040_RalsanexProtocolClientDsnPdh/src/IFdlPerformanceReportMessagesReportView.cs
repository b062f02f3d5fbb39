/*
 * Report view for FDL performance report messages. Every value is a text item paired with its own
 * label item, so values show as strings rather than the booleans of IFdlPerformanceMessageTxView.
 * The G1 to G6, SE, FE, LV, LB and SL pairs match that view's boolean items of the same names.
 */
#region
using Ralsanex.Protocol.Application.FrameworkTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFdlPerformanceReportMessagesReportView : IApplicationViewContent
  {
    ITextViewItem ValidEventCountViewItem    { get; }
    ITextViewItem PrmCircuitViewItem         { get; }
    /// <summary>
    /// Only these two label items have setters, so a caller can replace those label objects. All
    /// other items can only be read.
    /// </summary>
    ITextViewItem PrmCircuitLabelViewItem    { get;set; }
    ITextViewItem ValidEventCountLabelViewItem { get;set; }

    /// <summary>
    /// Each LabelViewItem comes directly before the value item it captions, from G1 through SL.
    /// </summary>
    ITextViewItem G1LabelViewItem                        { get; }
    ITextViewItem G1ViewItem                             { get; }
    ITextViewItem G2LabelViewItem                        { get; }
    ITextViewItem G2ViewItem                             { get; }
    ITextViewItem G3LabelViewItem                        { get; }
    ITextViewItem G3ViewItem                             { get; }
    ITextViewItem G4LabelViewItem                        { get; }
    ITextViewItem G4ViewItem                             { get; }
    ITextViewItem G5LabelViewItem                        { get; }
    ITextViewItem G5ViewItem                             { get; }
    ITextViewItem G6LabelViewItem                        { get; }
    ITextViewItem G6ViewItem                             { get; }
    ITextViewItem SELabelViewItem                        { get; }
    ITextViewItem SEViewItem                             { get; }
    ITextViewItem FELabelViewItem                        { get; }
    ITextViewItem FEViewItem                             { get; }
    ITextViewItem LVLabelViewItem                        { get; }
    ITextViewItem LVViewItem                             { get; }
    ITextViewItem LBLabelViewItem                        { get; }
    ITextViewItem LBViewItem                             { get; }
    ITextViewItem SLLabelViewItem                        { get; }
    ITextViewItem SLViewItem                             { get; }
  }
}
