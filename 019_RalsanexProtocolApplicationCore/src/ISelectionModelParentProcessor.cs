/*
 * Parent-side processor of the selection model. It adds a child under an organization ID and is
 * notified with the child's unit type when a child has been added.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface ISelectionModelParentProcessor

        : IDbObjectProcessor

    {

        void AddChild(OrganizationID organizationID, ISelectionModelChild child);



        void NotifyChildAdded(OrganizationID organizationID, UnitType childUnitType);

    }

}
