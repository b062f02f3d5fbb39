#region Using directives

using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;

#endregion

namespace Ralsanex.Protocol.Client.Telecom
{
    public sealed class AutoDetectWorkspaceForm : ApplicationWorkspaceForm, IAutoDetectWorkspaceForm
    {
        private Size m_workspaceViewSize;
        private System.ComponentModel.IContainer components;

        #region Constructors

        public AutoDetectWorkspaceForm(Ralsanex.Kernos.Framework.Core.IWorkContext workContext, Ralsanex.Kernos.UI.Framework.WorkspaceBuilder workspaceBuilder)
            : this(workContext, workspaceBuilder, false)
        {
        }

        public AutoDetectWorkspaceForm(Ralsanex.Kernos.Framework.Core.IWorkContext workContext, Ralsanex.Kernos.UI.Framework.WorkspaceBuilder workspaceBuilder, bool supportKeypadNavigation)
            : base(workContext, workspaceBuilder, supportKeypadNavigation)
        {
            this.InitializeComponent();
            this.ControlBox = false;
        }

        #endregion

        #region Instance methods

        protected override void OnWrapControlsInViewItems(Application.UI.IApplicationUIFactory applicationUIFactory)
        {
            this.TitleBarText = applicationUIFactory.CreateTextViewItem(this);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            this.TitleBarText = null;
        }
        #endregion

        protected override System.Drawing.Rectangle InitializeWorkspaceViewBounds()
        {
            return new Rectangle(0, 0, m_workspaceViewSize.Width, m_workspaceViewSize.Height);
        }


        #region IAutoDetectWorkspaceFormView Members

        public Application.FrameworkTypes.ITextViewItem TitleBarText { get; private set; }

        public override Size WorkspaceViewSize
        {
            set
            {
                m_workspaceViewSize = value;
                ClientSize = new Size(value.Width, value.Height);

                if (Visible)
                {
                    ChangeWorkspaceViewBounds(new Rectangle(0, 0, m_workspaceViewSize.Width, m_workspaceViewSize.Height));
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(495, 355);
            this.Name = "AutoDetectWorkspaceForm";
            this.Text = "AbortWorkspaceForm";
            this.ResumeLayout(false);
        }
    }
}
