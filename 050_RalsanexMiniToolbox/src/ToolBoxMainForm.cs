using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;

namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// The toolbox's main window: the host's main form laid out by the platform's configuration.
    /// </summary>
    public class ToolBoxMainForm : MainForm
    {
        public ToolBoxMainForm(IWorkContext workContext, IViewBuilder applicationWorkspaceBuilder, IMainFormConfiguration mainFormConfiguration)
            : base(workContext, applicationWorkspaceBuilder, mainFormConfiguration)
        {
        }
    }
}
