/*
 * Exposes a UserControlWorkspace to accessibility clients as a Workspace, naming it by its ViewID.
 * Its XML description lists its registered views and its view info. The overrides are sealed, so
 * subclasses cannot change this output.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Windows.Controls;
using System.Xml;

namespace Ralsanex.Kernos.UI.Framework
{
    public class UserControlWorkspaceAccessibilityObject : XPanelAccessibilityObject
    {
        private readonly UserControlWorkspace m_userControlWorkspace;
        private readonly IViewInfo m_viewInfo;

        public UserControlWorkspaceAccessibilityObject(UserControlWorkspace userControlWorkspace, IViewInfo viewInfo)
            : base(userControlWorkspace)
        {
            m_viewInfo = viewInfo;
            m_userControlWorkspace = userControlWorkspace;
        }

        protected sealed override string OnGetName()
        {
            // The workspace is reached through its IUserControlWorkspaceAccessibilityProvider
            // interface to read ViewID and RegisteredViews.
            IUserControlWorkspaceAccessibilityProvider uiProvider = m_userControlWorkspace;
            return uiProvider.ViewID.ToString();
        }

        protected sealed override void GetBuildContinuedDescription(XmlTextWriter writer)
        {
            IUserControlWorkspaceAccessibilityProvider uiProvider = m_userControlWorkspace;
            IList<ViewID> registeredViews = uiProvider.RegisteredViews;
            // Writes one ViewID child element per registered view, in list order. An empty list
            // still writes an empty RegisteredViews element before the ViewInfo one.
            writer.WriteStartElement("RegisteredViews");
            foreach (ViewID viewId in registeredViews)
            {
                writer.WriteStartElement("ViewID");
                writer.WriteString(viewId.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteStartElement("ViewInfo");
            // A missing view info is written as the text null.
            if (m_viewInfo != null)
            {
                writer.WriteString(m_viewInfo.ToString());
            }
            else
            {
                writer.WriteString("null"); // This should never happen....
            }
            writer.WriteEndElement();
        }
        protected sealed override string GetControlType()
        {
            return "Workspace";
        }
    }
}
