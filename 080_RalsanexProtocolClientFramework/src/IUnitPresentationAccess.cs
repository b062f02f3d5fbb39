namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers access to the Unit Presentation restricted API.
    /// </summary>
    public interface IUnitPresentationAccess
    {
        /// <summary>
        /// Identity and group of the unit presentation.
        /// </summary>
        Types.OrganizationID OrganizationID { get; }
        UnitPresentationGroupID UnitPresentationGroupID { get; }      
    }
}
