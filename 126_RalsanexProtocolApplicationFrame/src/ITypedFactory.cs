namespace Ralsanex.Protocol.Application.FrameworkTypes
{
    /// <summary>
    /// Base of the factory interfaces that the installers register as container typed factories;
    /// their Create methods resolve components and their Release methods hand them back.
    /// </summary>
    public interface ITypedFactory
    {
    }
}
