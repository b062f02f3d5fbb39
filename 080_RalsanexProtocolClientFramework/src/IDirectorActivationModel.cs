namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Objects that manages the list of enable and disabled directors implement this interface.
    /// The managed director are defined in the client units log in to the shell browser.
    /// </summary>
    public interface IDirectorActivationModel
    {
        /// <summary>
        /// Enable director activation capabilities through a given director activation controller.       
        /// </summary>
        /// <param name="activationController">The activation controller to be use to control the director activation.</param>
        void EnableActivation(IDirectorActivationController activationController);

        /// <summary>
        /// Disable director activation capabilities.
        /// </summary>
        void DisableActivation();
    }
}
