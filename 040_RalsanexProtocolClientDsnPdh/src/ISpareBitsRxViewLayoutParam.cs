/*
 * Layout parameters for the spare bits receive view: the receive mapping and a settable IsDualRx
 * flag.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Client.DsnPdh
{ 
  public interface ISpareBitsRxViewLayoutParam : ILayoutParameterProvider
  {
    DsnPdhMapping      DsnPdhMappingRx      { get; }
    bool IsDualRx { get; set; }
  }
}
