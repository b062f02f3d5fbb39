namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Creates the view registered under ViewID each time a workspace needs it.
    /// </summary>
    public interface IViewBuilder
    {
        ViewID ViewID { get; }
        bool KeepAlive { get; set; }
        object ViewTag { get; }
        T CreateView<T>() where T : class;
    }
}
