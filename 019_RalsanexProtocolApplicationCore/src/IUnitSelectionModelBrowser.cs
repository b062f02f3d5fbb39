/*
 * Base unit selection browser, extended by ISelectionModelBrowser. It exposes the selection unit
 * info ID and processor, the unit selection model ID and processor, and the listener registration
 * point.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

using Ralsanex.Protocol.Instrument.DatabaseTypes;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IUnitSelectionModelBrowser

    {

        IDbObjectID DbSelectionUnitInfoID { get; }



        IDbSelectionUnitInfoProcessor DbSelectionUnitInfoProcessor { get; }



        IDbUnitSelectionModelProcessor UnitSelectionModelProcessor { get; }



        IDbObjectID UnitSelectionModelID { get; }



        ISelectionModelListenerRegistration SelectionModelListenerRegistration { get; }

    }

}
