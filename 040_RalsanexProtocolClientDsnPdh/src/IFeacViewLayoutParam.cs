/*
 * Layout parameters for the FEAC view: the transmit and receive mappings that IFeacView.UpdateView
 * takes.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Client.DsnPdh
{ 
  public interface IFeacViewLayoutParam : ILayoutParameterProvider
  { 
    DsnPdhMapping       DsnPdhMappingTx       { get; }
    DsnPdhMapping       DsnPdhMappingRx       { get; }
  }
}
