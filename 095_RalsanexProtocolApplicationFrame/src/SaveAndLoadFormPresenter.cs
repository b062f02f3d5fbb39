/*
 * Presents the save and load form by keeping the view passed in and, between connect and
 * disconnect, routing its help click to the help page of the workspace root.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using System;

namespace Ralsanex.Protocol.Application.Framework
{
    public class SaveAndLoadFormPresenter : Ralsanex.Protocol.Application.ModelViewPresenter.ApplicationViewPresenter
    {
        #region Constructor
        public SaveAndLoadFormPresenter(ICloseWorkspaceForm view,
            ISaveAndLoadFormModelProvider modelProvider)
            : base(view)
        {
            Guard.ThrowIfParamNull(view, "view");
            m_view = view;
        }
        #endregion

        #region Presenter Overrides
        protected override void OnConnectView()
        {
            m_view.HelpClicked += new EventHandler(OnHelpButtonClicked);
        }
        /// <summary>
        /// Removal matches the handler added in OnConnectView because delegate equality compares
        /// target and method, not instance.
        /// </summary>
        protected override void OnDisconnectView()
        {
            m_view.HelpClicked -= new EventHandler(OnHelpButtonClicked);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The view must also implement IApplicationWorkspaceForm, or this cast throws
        /// InvalidCastException.
        /// </summary>
        private void OnHelpButtonClicked(object sender, EventArgs e)
        {
            ((IApplicationWorkspaceForm)m_view).WorkspaceRoot.HelpActivation.ShowHelpPage();
        }

        #endregion

        #region Private data members
        // View
        private readonly ICloseWorkspaceForm m_view;
        #endregion

    }
}
