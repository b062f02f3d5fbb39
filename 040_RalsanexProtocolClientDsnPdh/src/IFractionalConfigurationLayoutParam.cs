/*
 * Layout parameters for fractional configuration: the transmit and receive mappings, a
 * DirectionConfiguration and IsDualRx. IFractionalReportPresenterFactory passes this type to both
 * its presenters.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFractionalConfigurationLayoutParam : ILayoutParameterProvider
  {
    DsnPdhMapping       DsnPdhMappingTx                 { get; }
    DsnPdhMapping       DsnPdhMappingRx                 { get; }
    DirectionConfiguration DirectionConfiguration       { get; }
    bool IsDualRx                                       { get; }
  }
}
