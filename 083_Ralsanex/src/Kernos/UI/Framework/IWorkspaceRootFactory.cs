using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IWorkspaceRootFactory
    {
        IWorkspaceRoot CreateWorkspaceRoot(Ralsanex.Kernos.Framework.Core.IWorkContext workContext, WorkspaceBuilder rootWorkspaceBuilder, Form form);
    }
}
