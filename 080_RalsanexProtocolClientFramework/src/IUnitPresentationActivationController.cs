namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the controls to be used by objects that access the the unit presentation activator through the director activation checked.
    /// </summary>
    internal interface IUnitPresentationActivationController
    {
        /// <summary>
        /// Order the unit presentation activator to activation of the specified group.
        /// </summary>
        /// <param name="unitPresentationGroupToActivate">The group identifier in whic a unit presentation client unit must be activated.</param>
        void ActivateUnitPresentation(UnitPresentationGroupID unitPresentationGroupToActivate);

        /// <summary>
        /// Order the unit presentation activator to deactivation of the specified group.
        /// </summary>
        /// <param name="unitPresentationGroupToDeactivate">The group identifier in whic a unit presentation client unit must be deactivated.</param>
        void DeactivateUnitPresentation(UnitPresentationGroupID unitPresentationGroupToDeactivate);
    }
}
