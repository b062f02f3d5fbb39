namespace Ralsanex.Protocol.Client.Framework.Types
{
    /// <summary>
    /// Base of the interfaces through which presenters, processors and adaptive contents receive
    /// their models; each derived interface names the models it gives access to.
    /// </summary>
    public interface IModelProvider
    {
    }
}
