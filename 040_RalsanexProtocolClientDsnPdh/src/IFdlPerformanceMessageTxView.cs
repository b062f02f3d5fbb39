/*
 * Declares the transmit-side panel for FDL performance messages: one boolean toggle per named bit,
 * an event count entry with its caption, a circuit list, a mode label, an AnsiTI403 toggle and
 * inject controls. A presenter gets this view through
 * IFdlPresenterFactory.CreateFdlPerformanceMessageTxPresenter, and IFdlPerformanceMessageView
 * exposes it as TxView.
 */
#region
using Ralsanex.Protocol.Application.FrameworkTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFdlPerformanceMessageTxView : IApplicationViewContent
  {
    IBooleanViewItem              G1ViewItem               { get; }
    IBooleanViewItem              G2ViewItem               { get; }
    IBooleanViewItem              G3ViewItem               { get; }
    IBooleanViewItem              G4ViewItem               { get; }
    IBooleanViewItem              G5ViewItem               { get; }
    IBooleanViewItem              G6ViewItem               { get; }
    IBooleanViewItem              SEViewItem               { get; }
    IBooleanViewItem              FEViewItem               { get; }
    IBooleanViewItem              LVViewItem               { get; }
    IBooleanViewItem              LBViewItem               { get; }
    IBooleanViewItem              SLViewItem               { get; }
    IBooleanViewItem              RBitViewItem             { get; }
    IBooleanViewItem              U1BitViewItem            { get; }
    IBooleanViewItem              U2BitViewItem            { get; }
    /// <summary>
    /// The event count is a text item, so it reaches the presenter as a string; any numeric check
    /// happens outside this view.
    /// </summary>
    ITextViewItem                 EventCountViewItem       { get; }
    ITextViewItem                 EventCountLabelViewItem  { get; }
    IListViewItem                 CircuitViewItem          { get; }
    ITextViewItem                 CircuitLabelViewItem     { get; }
    ITextViewItem                 ModeLabelViewItem        { get; }
    IBooleanViewItem              AnsiTI403ViewItem        { get; }
    /// <summary>
    /// InjectViewItem is a button, while InjectContinousViewItem next to it holds a boolean state;
    /// implementers must keep that spelling.
    /// </summary>
    IButtonViewItem               InjectViewItem           { get; }
    IBooleanViewItem              InjectContinousViewItem  { get; }
  }
}
