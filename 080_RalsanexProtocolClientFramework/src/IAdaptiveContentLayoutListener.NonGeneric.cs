namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Listens to the content of an adaptive content on the layout side; the adaptive content takes it as
    /// the IAdaptiveContentLayoutListener&lt;TContent&gt; of its content type.
    /// </summary>
    public interface IAdaptiveContentLayoutListener
    {
    }
}
