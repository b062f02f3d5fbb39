namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Access to the storage of a piece of identified equipment, handed out by the platform
    /// service with <see cref="IdentifiedEquipment"/>. No member is called in this library.
    /// </summary>
    public interface IEquipmentStorage
    {
    }
}
