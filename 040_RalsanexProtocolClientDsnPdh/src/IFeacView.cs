/*
 * Outer FEAC view that holds the Rx and Tx sub-views. UpdateView takes the receive mapping first
 * and the transmit mapping second, so callers must not swap the two arguments.
 */
#region
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFeacView : IApplicationViewContent
  {
    void                             UpdateView            ( DsnPdhMapping dsnPdhMappingRx, DsnPdhMapping dsnPdhMappingTx );
    IFeacViewRx                      Rx                    { get; }
    IFeacViewTx                      Tx                    { get; }
  }
}
