/*
 * Layout parameters for the Fdl pages. It has read-only Rx and Tx DsnPdh mappings and a settable
 * FdlSelectedRxView that records the selected Rx view.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlLayoutParam : ILayoutParameterProvider
    {
        DsnPdhMapping DsnPdhMappingRx { get; }

        DsnPdhMapping DsnPdhMappingTx { get; }

        FdlRxViews FdlSelectedRxView { get; set; }
    }
}
