namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Stage of development of a piece of equipment, as read from the equipment. The values come
    /// from the equipment; no member is named in this library.
    /// </summary>
    public enum DevelopmentPhase
    {
    }
}
