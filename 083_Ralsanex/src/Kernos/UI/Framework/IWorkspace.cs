using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A workspace view: it shows the views its controller has registered.
    /// </summary>
    public interface IWorkspace : IView
    {
        ViewID ViewID { get; }
        void LoadView(ViewID viewID);
        void RemoveView(ViewID viewID);
        IView GetLoadedView(ViewID viewID);
        ReadOnlyCollection<object> Views { get; }
        void AddViewID(ViewID viewID);
        bool IsViewActivated(ViewID viewID);
        void ApplyViewInfo(ViewID viewID, IViewInfo viewInfo);
    }
}
