namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// The resources handed to a unit or to a support provider.
    /// </summary>
    public interface IClientResources
    {
    }
}
