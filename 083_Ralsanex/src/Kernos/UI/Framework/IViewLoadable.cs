namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Makes a registered view the one shown, creating it first when needed.
    /// </summary>
    public interface IViewLoadable
    {
        bool LoadView(ViewID viewID);
    }
}
