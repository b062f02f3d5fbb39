/*
 * Opens the user preferences popup as a framework action. Execute creates the builder and a
 * UserPreferencesWorkSpace only when none is held, registers one UserPreferencesView page, sets
 * the title from resources, and passes the workspace to DlgBox.ShowDialog. It then disposes the
 * workspace and clears both fields, so a supplied workspace serves one call and each later call
 * builds a fresh one.
 */
namespace USBDataMover.UserPreference
{
    using System;
    using System.Windows.Forms;
   
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;

    using global::USBDataMover.DialogAndMessageBox;

   
    /// <summary>
    /// Class UserPreferencesAction file
    /// </summary>
    class UserPreferencesAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
    {
        private readonly IWorkContext m_workContext;

        private DeckWorkspaceBuilder m_builder;

        /// <summary>
        /// Null unless supplied through the constructor or UserPreferences; always null again after
        /// Execute.
        /// </summary>
        private UserPreferencesWorkSpace m_userPreferencesWorkSpace;

        /// <summary>
        /// Constructor UserPreferencesAction represting UserPreferencesAction object
        /// </summary>
        public UserPreferencesAction(IWorkContext workContext)
            :
            this(workContext, null)
        { }

        /// <summary>
        /// Constructor for Dual constructor to allow passing in the popup for reuse.
        /// </summary>
        /// <param name="workContext">IWorkContext</param>
        /// <param name="popup">UserPreferencesWorkSpace</param>
        public UserPreferencesAction(IWorkContext workContext, UserPreferencesWorkSpace popup)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_userPreferencesWorkSpace = popup;
        }

        /// <summary>
        /// Fumction Execute
        /// </summary>
        public override void Execute()
        {
            // Recreated per call because Execute clears the builder at its end.
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")),
                                                     false, false);
            }

            if (m_userPreferencesWorkSpace == null)
            {
               
                // KeyPreview, the page registration and the title apply only to a workspace built
                // here; a supplied one is shown without them.
                m_userPreferencesWorkSpace = new UserPreferencesWorkSpace(m_workContext, m_builder);
                m_userPreferencesWorkSpace.KeyPreview = true;


                // View ID 1 and this workspace's ZoneActivationManager tie the page to this
                // workspace instance.
                m_userPreferencesWorkSpace.WorkspaceRoot.ViewRegistration.Add(
                    new NavigableZonePageBuilder<UserPreferencesView>(m_workContext,
                                                           new ViewID(typeof(UserPreferencesView), 1),
                                                           m_userPreferencesWorkSpace.WorkspaceRoot.ZoneActivationManager,
                                                           1),
                    new ViewInfo(" User Preferences View", string.Empty));
                m_userPreferencesWorkSpace.Text= Properties.Resources.UserPreferences2;

            }

            // Dispose and the null assignments follow the dialog call, so a disposed workspace is
            // never shown again by this action.
            DlgBox.ShowDialog(m_userPreferencesWorkSpace);
            ((IDisposable)m_userPreferencesWorkSpace).Dispose();
            m_userPreferencesWorkSpace = null;
            m_builder = null;
        }
      
        #region Public Property
        /// <summary>
        /// Property UserPreferences
        /// </summary>
        public UserPreferencesWorkSpace UserPreferences
        {
            get
            {
                return m_userPreferencesWorkSpace;
            }
            // A value set here is used and disposed by the next Execute call.
            set
            {
                m_userPreferencesWorkSpace = value;
            }
        }

        /// <summary>
        /// Property WorkContext represting IWorkContext object
        /// </summary>
        public IWorkContext WorkContext
        {
            get
            {
                return m_workContext;
            }
        }
        #endregion
    }

}
