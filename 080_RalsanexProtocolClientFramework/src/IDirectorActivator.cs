namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers the required API to access the director activator instance.
    /// </summary>
    internal interface IDirectorActivator : IDirectorActivationController, IDirectorActivatorStatus
    {
        /// <summary>
        /// Sets the default director for the director activator.
        /// </summary>
        IDefaultDirector DefaultDirector { set; }

        /// <summary>
        /// Enables the director activator.
        /// </summary>
        /// <param name="directorActivationModel">The director activation model to enable the activation capabilities</param>
        void Enable(IDirectorActivationModel directorActivationModel);

        /// <summary>
        /// Disables the director activator.
        /// </summary>
        void Disable();
    }
}
