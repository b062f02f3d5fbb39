namespace Ralsanex.Protocol.Application.FrameworkTypes
{
    /// <summary>
    /// Base of the interfaces a model container exposes its models through; the registration
    /// helpers register a container under each interface derived from it.
    /// </summary>
    public interface IModelBrowser
    {
    }
}
