namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// IDirectorActivationModel accessor.
    /// </summary>
    public interface IDirectorActivationModelBrowser
    {
        /// <summary>
        /// Gets the director activation model.
        /// </summary>
        IDirectorActivationModel DirectorActivationModel { get; }
    }
}
