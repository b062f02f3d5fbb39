/*
 * Shows the About dialog as a modal popup workspace. Execute lazily creates a deck workspace
 * builder and, unless a form is already held, builds an AboutForm on it with one about page
 * registered. After the dialog closes it disposes the form and clears both fields, so each run
 * starts fresh.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using USBDataMover.DialogAndMessageBox;

namespace USBDataMover.About
{
    /// <summary>
    /// Implements an action to open the About USBDataMover popup dialog.
    /// </summary>
    public class AboutAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject 
    {

        #region Data Members

        /// <summary>
        /// Set once by the constructor and passed to the about page builder.
        /// </summary>
        private readonly IWorkContext m_workContext;

        /// <summary>
        /// A form given through the constructor or the setter is shown once by Execute without the
        /// page registration, and is then disposed.
        /// </summary>
        private AboutForm m_aboutWorkSpace;

        private DeckWorkspaceBuilder m_builder;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AboutAction class.
        /// </summary>
        /// <param name="workContext">Kernos work context.</param>
        public AboutAction(IWorkContext workContext)
            : this(workContext, null)
        {
        }

        /// <summary>
        /// Initializes a new instance instance of the  AboutAction class.
        /// </summary>
        public AboutAction(IWorkContext workContext, AboutForm popup)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_aboutWorkSpace = popup;
        }

        #endregion


               #region methods
        /// <summary>
        /// Opens Popup workspace
        /// </summary>
        public override void Execute()
        {
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(
                                new ViewID(typeof(DeckWorkspace),
                                new ViewContext("Popup")), false, false);
            }

            if (m_aboutWorkSpace == null)
            {
                m_aboutWorkSpace = new AboutForm((IWorkContext)WorkContext, m_builder);
                m_aboutWorkSpace.KeyPreview = true;
                // Registers the about page in the new form's workspace root. It is bound to that
                // root's zone activation manager so the page can be activated as a zone.
                m_aboutWorkSpace.WorkspaceRoot.ViewRegistration.Add(
                    new NavigableZonePageBuilder<AboutViews>(m_workContext, new ViewID(typeof(AboutViews), 1),
                                                             m_aboutWorkSpace.WorkspaceRoot.ZoneActivationManager, 1),
                                                    new ViewInfo(" About View", string.Empty));
                m_aboutWorkSpace.Text = global::USBDataMover.Properties.Resources.About_USBDataMover;

            }
            // Blocks until the dialog closes, so the three following lines run only afterwards.
            DlgBox.ShowDialog(m_aboutWorkSpace);
            // Clearing the form and builder makes the next Execute build new ones rather than
            // reuse a disposed form.
            m_aboutWorkSpace.Dispose();
            m_aboutWorkSpace = null;
            m_builder = null;
        }

        /// <summary>
        /// Gets Information About USBDataMover Popup Win
        /// </summary>
        public AboutForm AboutWorkSpace
        {
            get
            {
                return m_aboutWorkSpace;
            }
            set
            {
                m_aboutWorkSpace = value;
            }
        }

      

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }
        #endregion

       
    }
}
