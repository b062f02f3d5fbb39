using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presents Ds1LoopbackForm.
    /// </summary>
    public class Ds1LoopbackFormPresenter : ApplicationViewPresenter
    {
        private readonly ICloseWorkspaceForm m_view;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="modelProvider"></param>
        public Ds1LoopbackFormPresenter(ICloseWorkspaceForm view, IDs1LoopbackFormModelProvider modelProvider) : base(view)
        {
            Guard.ThrowIfParamNull(view, "view");
            m_view = view;
        }

        /// <summary>
        /// Handles the event which is rased when this presenter has been connected the view.
        /// </summary>
        protected override void OnConnectView()
        {
            // The help handler is attached only while connected, so a disconnected presenter never
            // reacts to the form's help button.
            m_view.HelpClicked += OnHelpButtonClicked;
        }

        /// <summary>
        /// Handles the event which is rased when this presenter is going to be disconnected the view.
        /// </summary>
        protected override void OnDisconnectView()
        {
            m_view.HelpClicked -= OnHelpButtonClicked;
        }

        private void OnHelpButtonClicked(object sender, EventArgs e)
        {
            // Opens the help page through the workspace root, which must be available for as long
            // as the view is connected.
            m_view.WorkspaceRoot.HelpActivation.ShowHelpPage();
        }
    }
}
