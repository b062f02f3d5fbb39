/*
 * Listener for unit-level selection. Selection begins with a target unit type and ID and ends with
 * a flag for applying the current selection; the listener also answers can-select and can-apply
 * queries.
 */
using System;

using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{

    public interface IUnitSelectionModelListener

    {

        void OnSelected(OrganizationID id);



        void OnBeginSelection(UnitType targetSelectionType, OrganizationID id);



        void OnEndSelection(Boolean applyCurrentSelection);



        void OnApplyCurrentSelection();



        Boolean VerifyIfCanSelect(OrganizationID senderId);



        Boolean VerifyIfCanApplyCurrentSelection();

    }

}
