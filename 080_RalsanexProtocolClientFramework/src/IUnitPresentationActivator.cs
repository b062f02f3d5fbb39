namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers a private API to access the unit presentation activator.
    /// </summary>
    internal interface IUnitPresentationActivator : IUnitPresentationActivatorStatus, IUnitPresentationActivationController
    {
        /// <summary>
        /// Enables the unit presentation activator to allow unit presentation client unit activation / deactivation.
        /// </summary>
        void Enable();

        /// <summary>
        /// Disables the unit presentation activator to disable any unit presentation client unit activation / deactivation.
        /// </summary>
        void Disable();
    }
}
