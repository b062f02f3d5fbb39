/*
 * Layout parameters for the outer spare bits view: both mappings, but no dual receive flag.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Client.DsnPdh
{ 
  public interface ISpareBitsViewLayoutParam : ILayoutParameterProvider
  { 
    DsnPdhMapping       DsnPdhMappingTx       { get; }
    DsnPdhMapping       DsnPdhMappingRx       { get; }
  }
}
