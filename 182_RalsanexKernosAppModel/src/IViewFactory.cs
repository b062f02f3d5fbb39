namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Creates the views of an application by id (<see cref="Context.ViewFactory"/>).
    /// </summary>
    public interface IViewFactory
    {
        IView CreateView(int viewID);
    }
}
