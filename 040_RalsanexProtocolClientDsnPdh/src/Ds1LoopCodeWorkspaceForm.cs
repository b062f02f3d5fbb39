using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Popup of the DS1 loop-up and loop-down results: the progress page in its workspace view and
    /// a Close button in a band below it, as the close workspace form of the application UI.
    /// </summary>
    public sealed class Ds1LoopCodeWorkspaceForm : ApplicationWorkspaceForm, IDs1LoopCodeWorkspaceForm
    {
        private const int ButtonZoneHeight = 44;

        private readonly XButton m_closeButton = new XButton();
        private Size m_workspaceViewSize;

        public Ds1LoopCodeWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder, bool supportKeypadNavigation)
            : base(workContext, workspaceBuilder, supportKeypadNavigation)
        {
            m_closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_closeButton.DialogResult = DialogResult.Cancel;
            m_closeButton.Font = new Font("Tahoma", 9F);
            m_closeButton.Size = new Size(80, 32);
            m_closeButton.Text = Properties.LanguageResources.Close;
            navigableControls.Controls.Add(m_closeButton);
            ControlBox = false;
        }

        public ITextViewItem TitleBarText { get; private set; }

        public event EventHandler CloseClicked;

        public event EventHandler HelpClicked;

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            TitleBarText = applicationUIFactory.CreateTextViewItem(this);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            TitleBarText = null;
        }

        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            return new Rectangle(0, 0, m_workspaceViewSize.Width, m_workspaceViewSize.Height);
        }

        /// <summary>
        /// Every close, not only the Close button, is reported as CloseClicked.
        /// </summary>
        protected override void OnAppFormClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (CloseClicked != null)
            {
                CloseClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The client area is the view plus the button band.
        /// </summary>
        public override Size WorkspaceViewSize
        {
            set
            {
                m_workspaceViewSize = value;
                ClientSize = new Size(value.Width, value.Height + ButtonZoneHeight);
                m_closeButton.Location = new Point(value.Width - 88, value.Height + 6);
                if (Visible)
                {
                    ChangeWorkspaceViewBounds(InitializeWorkspaceViewBounds());
                }
            }
        }

        IWorkspaceRoot IApplicationWorkspaceForm.WorkspaceRoot
        {
            get { return base.WorkspaceRoot; }
        }
    }
}
