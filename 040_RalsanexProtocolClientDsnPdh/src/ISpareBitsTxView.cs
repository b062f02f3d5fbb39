/*
 * Transmit spare bits editor. It has group labels for E1 to E4, one value item each for E4, E3 and
 * E2, and the E1 values split into Si0, Si1, Sa4 to Sa8 and the TS16 frame. These match the first
 * set of ISpareBitsRxView items, but the labels are named GroupLabel. SetMode takes only the
 * mapping because this view has no P2 set.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface ISpareBitsTxView : IApplicationViewContent
  {
    void SetMode(DsnPdhMapping pdhMapping);
    ITextViewItem E4GroupLabel                                { get; }
    ITextViewItem E3GroupLabel                                { get; }
    ITextViewItem E2GroupLabel                                { get; }
    ITextViewItem E1GroupLabel                                { get; }
    ITextViewItem E4ValueViewItem                                     { get; }
    ITextViewItem E3ValueViewItem                                     { get; }
    ITextViewItem E2ValueViewItem                                     { get; }
    ITextViewItem E1Si0ValueViewItem                                  { get; }
    ITextViewItem E1Si1ValueViewItem                                  { get; }
    ITextViewItem E1Sa4ValueViewItem                                  { get; }
    ITextViewItem E1Sa5ValueViewItem                                  { get; }
    ITextViewItem E1Sa6ValueViewItem                                  { get; }
    ITextViewItem E1Sa7ValueViewItem                                  { get; }
    ITextViewItem E1Sa8ValueViewItem                                  { get; }
    ITextViewItem E1Ts16FrameValueViewItem                            { get; }
  }
}
