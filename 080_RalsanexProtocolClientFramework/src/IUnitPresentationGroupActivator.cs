namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides an API to the MAI to activate / deactivate client unit controllers.    
    /// </summary>
    public interface IUnitPresentationGroupActivator
    {
        /// <summary>
        /// Order the group activator to activation of a given group.
        /// </summary>
        /// <param name="groupToActivate">the group identifier of the unit presentation to activate.</param>
        void Activate(UnitPresentationGroupID groupToActivate);

        /// <summary>
        /// Order the group activator to deactivation of a given group.
        /// </summary>
        /// <param name="groupToDeactivate">the group identifier of the unit presentation to deactivate.</param>
        void Deactivate(UnitPresentationGroupID groupToDeactivate);
    }
}
