/*
 * Read-only FEAC receive display. It has three current and previous text pairs (plain, control and
 * channel) and four alarm appendage items, one for each link activity state: none, alarm, loopback
 * and unassigned.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFeacViewRx : IApplicationViewContent
  {
    ITextViewItem                    CurrentViewItem            { get; }
    ITextViewItem                    PreviousViewItem           { get; }
    ITextViewItem                    CurrentControlViewItem     { get; }
    ITextViewItem                    PreviousControlViewItem    { get; }
    ITextViewItem                    CurrentChannelViewItem     { get; }
    ITextViewItem                    PreviousChannelViewItem    { get; }
    /// <summary>
    /// Each link activity state has its own appendage item rather than sharing one list, so each
    /// state can be shown on its own.
    /// </summary>
    IAlarmErrorAppendageViewItem     NoneLinkActivityAlarmViewItem      { get; }
    IAlarmErrorAppendageViewItem     AlarmLinkActivityAlarmViewItem     { get; }
    IAlarmErrorAppendageViewItem     LoopbackLinkActivityAlarmViewItem  { get; }
    IAlarmErrorAppendageViewItem     UnassignedLinkActivityAlarmViewItem  { get; }
  }
}
