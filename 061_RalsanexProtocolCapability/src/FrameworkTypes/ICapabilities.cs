namespace Ralsanex.Protocol.Capability.FrameworkTypes
{
    /// <summary>
    /// A set of capabilities of a module or an application, registered in a catalog under its interface type.
    /// </summary>
    public interface ICapabilities
    {
    }
}
