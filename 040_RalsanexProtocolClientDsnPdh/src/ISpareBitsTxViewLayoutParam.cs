/*
 * Layout parameter that carries only the transmit mapping for the spare bits transmit view.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Client.DsnPdh
{ 
  public interface ISpareBitsTxViewLayoutParam : ILayoutParameterProvider
  { 
    DsnPdhMapping      DsnPdhMappingTx      { get; }
  }
}
