/*
 * Contract for one child in a selection hierarchy keyed by UnitType. It fills selection unit info
 * lists, selects and deselects per target unit type with matching Can checks, reports and
 * publishes its selected state, and applies the current selection in a pre-apply and apply pair,
 * each with its own check.
 */
using System;

using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{

    public interface ISelectionModelChild

    {

        void FillInfoList(UnitType unitType, IList<IDbSelectionUnitInfo> selectionUnitInfoList);



        void Deselect(UnitType unitSelectionTarget);



        Boolean CanDeselect(UnitType unitSelectionTarget);



        Boolean IsSelected();



        void PublishSelectedState();



        void Select(OrganizationID id, UnitType unitSelectionTarget);



        Boolean CanSelect(OrganizationID id, UnitType unitSelectionTarget);



        void PreApplyCurrentSelection(UnitType unit);



        void ApplyCurrentSelection(UnitType unit);



        Boolean CanApplyCurrentSelection(UnitType unit);

    }

}
