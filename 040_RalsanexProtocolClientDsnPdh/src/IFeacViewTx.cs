/*
 * FEAC transmit controls: an injection mode list, three codeword lists, three amount text fields,
 * an alarm injection toggle and a loopback inject button.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFeacViewTx : IApplicationViewContent
  {
    IListViewItem                   InjectionModeViewItem        { get; }
    /// <summary>
    /// Codeword, ChannelCodeword and ControlCodeword lack the ViewItem suffix that the other
    /// members have, so implementers must use these exact names.
    /// </summary>
    IListViewItem                    Codeword                        { get; }
    IListViewItem                    ChannelCodeword                 { get; }
    IListViewItem                    ControlCodeword                 { get; }
    ITextViewItem                    ManualAmountViewItem         { get; }
    ITextViewItem                    ChannelLoopbackAmountViewItem{ get; }
    ITextViewItem                    ControlLoopbackAmountViewItem{ get; }
    IBooleanViewItem                 InjectAlarmsStatusViewItem   { get; }
    IButtonViewItem                  InjectLoopbackViewItem       { get; }
  }
}
