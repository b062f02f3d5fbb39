using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Keeps the help page registered for each view. Help for the application shows the page of
    /// the view the primary workspace shows, or the help's table of contents when that view has
    /// none.
    /// </summary>
    public class HelpManager : IHelpManager
    {
        private readonly IWorkContext m_workContext;
        private readonly Control m_parentControl;
        private readonly WorkspaceBuilder m_applicationViewBuilder;
        private readonly Dictionary<ViewID, IHelpPage> m_pages = new Dictionary<ViewID, IHelpPage>();

        public HelpManager(IWorkContext workContext, Control parentControl, WorkspaceBuilder applicationViewBuilder)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_parentControl = parentControl;
            m_applicationViewBuilder = applicationViewBuilder;
        }

        public void Register(ViewID viewID, IHelpPage helpPage)
        {
            Guard.ThrowIfParamNull(viewID, "viewID");
            Guard.ThrowIfParamNull(helpPage, "helpPage");
            m_pages[viewID] = helpPage;
        }

        public void Unregister(ViewID viewID)
        {
            m_pages.Remove(viewID);
        }

        public void ShowHelpPage()
        {
            ShowHelpPage(GetShownViewID());
        }

        public void ShowHelpPage(ViewID viewID)
        {
            IHelpPage page;
            if (viewID == null || !m_pages.TryGetValue(viewID, out page))
            {
                page = GetHelpPageFactory().CreateHelpPage(string.Empty);
            }
            page.Show(m_parentControl);
        }

        public IHelpPageFactory GetHelpPageFactory()
        {
            return new HelpPageFactory(m_workContext);
        }

        /// <summary>
        /// The innermost view shown by the primary workspace and the single-view workspaces in it.
        /// </summary>
        private ViewID GetShownViewID()
        {
            ViewID shown = null;
            IWorkspaceController controller = m_applicationViewBuilder == null ? null : m_applicationViewBuilder.Controller;
            while (controller != null)
            {
                SingleViewWorkspace workspace = controller.Workspace as SingleViewWorkspace;
                if (workspace == null || workspace.ActiveViewID == null)
                {
                    break;
                }
                shown = workspace.ActiveViewID;
                WorkspaceBuilder child = controller.GetViewBuilder(shown) as WorkspaceBuilder;
                controller = child == null ? null : child.Controller;
            }
            return shown;
        }

        public void Dispose()
        {
            m_pages.Clear();
        }
    }
}
