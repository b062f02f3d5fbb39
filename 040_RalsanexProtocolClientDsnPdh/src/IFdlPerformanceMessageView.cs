/*
 * Combines the transmit, event count and report count FDL panels in one view. Mode and
 * SelectedRxView can only be set, so the presenter pushes the direction and the chosen receive
 * panel. Two boolean buttons are named after the two count panels.
 */
#region
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFdlPerformanceMessageView : IApplicationViewContent
  {
    TransmissionDirection            Mode               { set; }
    IFdlPerformanceMessageTxView     TxView             { get; }
    IFdlPerformanceMessageEventCountView EventCountView { get; }
    IFdlPerformanceMessageReportCountView ReportCountView { get; }
    FdlRxViews                        SelectedRxView   { set; }
    IBooleanViewItem                    ReportCountButton{ get; }
    IBooleanViewItem                    EventCountButton { get; }
  }
}
