/*
 * Receive spare bits display. It has level labels for E1 to E4 and one value item each for E4, E3
 * and E2. The E1 values are split into Si0, Si1, Sa4 to Sa8 and the TS16 frame. A second set of E1
 * items with the P2 suffix repeats these eight fields.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface ISpareBitsRxView : IApplicationViewContent
  {
    /// <summary>
    /// SetMode is the only method and takes the receive mapping together with the dual receive
    /// flag, so a caller must supply both at once. ISpareBitsRxViewLayoutParam carries the same two
    /// values.
    /// </summary>
    void SetMode(DsnPdhMapping pdhMapping, bool isDualRx);
    ITextViewItem E4Label                                     { get; }
    ITextViewItem E3Label                                     { get; }
    ITextViewItem E2Label                                     { get; }
    ITextViewItem E1Label                                     { get; }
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
    /// <summary>
    /// The P2 items repeat the eight E1 fields one for one and have no counterpart in
    /// ISpareBitsTxView.
    /// </summary>
    ITextViewItem E1Si0ValueP2ViewItem                                { get; }
    ITextViewItem E1Si1ValueP2ViewItem                                { get; }
    ITextViewItem E1Sa4ValueP2ViewItem                                { get; }
    ITextViewItem E1Sa5ValueP2ViewItem                                { get; }
    ITextViewItem E1Sa6ValueP2ViewItem                                { get; }
    ITextViewItem E1Sa7ValueP2ViewItem                                { get; }
    ITextViewItem E1Sa8ValueP2ViewItem                                { get; }
    ITextViewItem E1Ts16FrameValueP2ViewItem                          { get; }
  }
}
