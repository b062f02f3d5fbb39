namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface that provides IDbApplicationDirectorActivationProcessor.
    /// </summary>
    public interface IDirectorActivationProcessorBrowser
    {
        /// <summary>
        /// Provides the IDbApplicationDirectorActivationProcessor.
        /// </summary>
        IDbApplicationDirectorActivationProcessor DirectorActivationProcessor { get; }
    }
}
