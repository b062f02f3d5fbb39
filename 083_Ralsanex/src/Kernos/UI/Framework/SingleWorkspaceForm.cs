using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A workspace form whose single workspace the derived form places itself (through
    /// WorkspaceView.GetControl()), beside its own controls such as buttons.
    /// </summary>
    public class SingleWorkspaceForm : WorkspaceForm
    {
        public SingleWorkspaceForm()
        {
        }

        public SingleWorkspaceForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
        }

        protected override void PlaceWorkspaceView(Control viewControl)
        {
            viewControl.Dock = DockStyle.None;
            viewControl.Bounds = ClientRectangle;
        }
    }
}
