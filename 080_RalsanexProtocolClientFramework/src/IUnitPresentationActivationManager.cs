using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines a controller that allows control over the enabling and disabling of activation
    /// </summary>
    /// <remarks>
    /// A unit presentation can only register itself for activation control of it's own group
    /// The key value of the unit presenation group is its organization id i.e. typeof(MyUnitState).guid
    /// </remarks>
    internal interface IUnitPresentationActivationManager : IUnitPresentationGroupActivator
    {
        /// <summary>
        /// A unit presentation may only enable activation control for its own group, keyed by its
        /// organization ID.
        /// </summary>
        void EnableActivation( OrganizationID unitOrganizationID, IUnitPresentationActivationController activationController );
        /// <summary>
        /// Withdraws the controller registered for this organization ID.
        /// </summary>
        void DisableActivation( OrganizationID unitOrganizationID );
    }
}
