namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Kind of a resource <see cref="Document"/>. The values come from the platform service; no
    /// member is named in this library.
    /// </summary>
    public enum DocumentType
    {
    }
}
