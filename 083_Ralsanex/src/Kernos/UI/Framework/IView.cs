using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A view hosted by a workspace: created once from its builder, then shown, hidden and destroyed
    /// by the workspace that holds it.
    /// </summary>
    public interface IView
    {
        ViewID ViewID { get; }
        void OnCreateView(ViewID ID, object tag);
        void DestroyView();
        void ShowView(IViewInfo displayInfo);
        void HideView();
        Control GetControl();
        object Tag { get; set; }
    }
}
