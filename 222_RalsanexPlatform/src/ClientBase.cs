namespace Ralsanex.Platform
{
    /// <summary>
    /// Base of the clients of the platform service (Identification, HardwareResources, ...);
    /// <see cref="ClientFactory"/> creates them and calls Initialize before handing them out.
    /// </summary>
    internal abstract class ClientBase
    {
        /// <summary>
        /// Connects the client to the platform service.
        /// </summary>
        public abstract void Initialize();
    }
}
