namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Listens to the content of an adaptive content on the model side; the adaptive content takes it as
    /// the IAdaptiveContentModelListener&lt;TContent&gt; of its content type.
    /// </summary>
    public interface IAdaptiveContentModelListener
    {
    }
}
