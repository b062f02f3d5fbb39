/*
 * Extends IUnitSelectionModelBrowser with a selection model child and the parent processor that
 * children are added to.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

using Ralsanex.Protocol.Instrument.DatabaseTypes;



namespace Ralsanex.Protocol.Application.Core

{
    public interface ISelectionModelBrowser

        : IUnitSelectionModelBrowser

    {

        ISelectionModelChild SelectionModelChild { get; }



        ISelectionModelParentProcessor SelectionModelParentProcessor { get; }

    }

}
