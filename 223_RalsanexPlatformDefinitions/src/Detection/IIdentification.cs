namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Identification service of the platform: what the unit and its equipment are.
    /// </summary>
    public interface IIdentification : System.IDisposable
    {
        /// <summary>
        /// Gets the manifest of the platform.
        /// </summary>
        PlatformManifest GetPlatformManifest();
    }
}
