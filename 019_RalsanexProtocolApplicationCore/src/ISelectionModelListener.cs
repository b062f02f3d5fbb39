/*
 * Callback contract for selection events, each carrying the sender's organization ID and the
 * target unit type. It has notifications for select, synchronize, deselect, pre-apply and apply,
 * plus three VerifyIfCan queries that return Boolean.
 */
using System;

using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{

    public interface ISelectionModelListener

    {

        void OnSelected(OrganizationID senderId, UnitType targetType);



        void OnSynchronized(OrganizationID senderId, UnitType targetType);



        void OnDeselected(OrganizationID senderId, UnitType targetType);



        void OnPreApplyCurrentSelection(OrganizationID senderId, UnitType targetType);



        void OnApplyCurrentSelection(OrganizationID senderId, UnitType targetType);



        Boolean VerifyIfCanSelect(OrganizationID senderId, UnitType targetType);



        Boolean VerifyIfCanDeselect(OrganizationID senderId, UnitType targetType);



        Boolean VerifyIfCanApplyCurrentSelection(OrganizationID senderId, UnitType targetType);

    }

}
