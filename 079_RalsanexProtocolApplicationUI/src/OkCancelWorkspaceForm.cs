/*
 * A dialog form that shows a workspace view above a 44-pixel strip holding OK, Cancel and Help
 * buttons. OK and Cancel close the form through their DialogResult values. The closing override
 * turns that result into the OkClicked or CancelClicked event. The workspace size sets the client
 * size, and the title bar text item exists only between the wrap and unwrap hooks.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Application.UI
{
    [CoverageExcludeAttribute]
    public sealed class OkCancelWorkspaceForm : ApplicationWorkspaceForm, IOkCancelWorkspaceForm, IInvokable
    {
        #region Static Fields

        /// <summary>
        /// Height in pixels reserved below the workspace view for the button row.
        /// </summary>
        static private readonly int ButtonZoneHeight = 44;

        #endregion

        #region Fields

        private System.Drawing.Size m_workspaceViewSize;

        private System.ComponentModel.IContainer components = null;
        private Ralsanex.Kernos.Windows.Controls.XButton m_cancelButton;
        private Ralsanex.Kernos.Windows.Controls.XButton m_okButton;
        private HelpButton m_helpButton;

        #endregion

        #region Events

        public event EventHandler OkClicked;

        public event EventHandler CancelClicked;

        public event EventHandler HelpClicked;

        #endregion

        #region Properties

        public ITextViewItem TitleBarText
        {
            get; private set;
        }

        #endregion

        #region Constructors

        public OkCancelWorkspaceForm()
        {
            InitializeComponent();
        }

        public OkCancelWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
            :this(workContext, workspaceBuilder, false)
        {
        }

        /// <summary>
        /// Replaces the button text set in InitializeComponent with localized strings. The
        /// parameterless constructor keeps the original text.
        /// </summary>
        public OkCancelWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder, bool supportKeypadNavigation)
            :base(workContext, workspaceBuilder, supportKeypadNavigation)
        {
            InitializeComponent();

            m_cancelButton.Text = LanguageResources.Cancel;
            m_okButton.Text = LanguageResources.OK;
        }

        /// <summary>
        /// The Help button has DialogResult None, so clicking it keeps the form open and only
        /// raises HelpClicked.
        /// </summary>
        private void m_helpButton_Click(object sender, System.EventArgs e)
        {
            OnHelpClicked();
        }

        #endregion

        #region Overridden & Virtual Methods

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Created from the factory. It stays set until OnUnwrapControlsFromViewItems clears
            // it.
            TitleBarText = applicationUIFactory.CreateTextViewItem(this);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            TitleBarText = null;
        }

        private void OnOkClicked()
        {
            if (null != OkClicked)
            {
                OkClicked(this, EventArgs.Empty);
            }
        }

        private void OnCancelClicked()
        {
            if (null != CancelClicked)
            {
                CancelClicked(this, EventArgs.Empty);
            }
        }

        private void OnHelpClicked()
        {
            if (null != HelpClicked)
            {
                HelpClicked(this, EventArgs.Empty);
            }
        }

        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            return new Rectangle(0, 0, WorkspaceViewSize.Width, WorkspaceViewSize.Height);
        }

        /// <summary>
        /// Enter and Esc also arrive here, through AcceptButton and CancelButton. Any other result
        /// is handed to Guard.Throw as an ApplicationException. The event args are never set to
        /// cancel.
        /// </summary>
        protected override void OnAppFormClosing(System.ComponentModel.CancelEventArgs e)
        {
            switch (DialogResult)
            {
                case DialogResult.Cancel:
                    OnCancelClicked();
                    break;

                case DialogResult.OK:
                    OnOkClicked();
                    break;

                default:
                    Guard.Throw( new ApplicationException("Unhandled Form DialogResult"));
                    break;
            }
        }

        #endregion

        #region Protected Properties

        public override Size WorkspaceViewSize
        {
            set
            {
                m_workspaceViewSize = value;

                // Example: a 495×311 view gives a 495×355 client area, which is the size
                // InitializeComponent sets. While the form is hidden, only the stored size
                // changes, and InitializeWorkspaceViewBounds builds the view rectangle from it.
                ClientSize = new Size(value.Width, value.Height + ButtonZoneHeight);

                if (Visible)
                {
                    ChangeWorkspaceViewBounds(new Rectangle(0, 0, WorkspaceViewSize.Width, WorkspaceViewSize.Height));
                }
            }

            internal get
            {
                return m_workspaceViewSize;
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

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_cancelButton = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_okButton = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_helpButton = new HelpButton();
            this.navigableControls.SuspendLayout();
            this.SuspendLayout();

            // navigableControls
            this.navigableControls.Controls.Add(this.m_okButton);
            this.navigableControls.Controls.Add(this.m_cancelButton);
            this.navigableControls.Controls.Add(this.m_helpButton);

            // m_cancelButton
            this.m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_cancelButton.AvsRegistrationName = null;
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Font = new Font("Tahoma", 9F);
            this.m_cancelButton.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_cancelButton.Location = new Point(410, 318);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.RepeatKeyboardClick = false;
            this.m_cancelButton.RepeatMouseClick = false;
            this.m_cancelButton.Size = new Size(80, 32);
            this.m_cancelButton.TabIndex = 0;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;

            // m_okButton
            this.m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_okButton.AvsRegistrationName = null;
            this.m_okButton.DialogResult = DialogResult.OK;
            this.m_okButton.Font = new Font("Tahoma", 9F);
            this.m_okButton.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_okButton.Location = new Point(322, 318);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.RepeatKeyboardClick = false;
            this.m_okButton.RepeatMouseClick = false;
            this.m_okButton.Size = new Size(80, 32);
            this.m_okButton.TabIndex = 1;
            this.m_okButton.Text = "OK";
            this.m_okButton.UseVisualStyleBackColor = true;

            // m_helpButton
            this.m_helpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_helpButton.AvsRegistrationName = null;
            this.m_helpButton.DialogResult = DialogResult.None;
            this.m_helpButton.Font = new Font("Tahoma", 9F);
            this.m_helpButton.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_helpButton.Location = new Point(8, 318);
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpButton.RepeatKeyboardClick = false;
            this.m_helpButton.RepeatMouseClick = false;
            this.m_helpButton.Size = new Size(32, 32);
            this.m_helpButton.TabIndex = 1;
            this.m_helpButton.Click += new EventHandler(this.m_helpButton_Click);
            this.m_helpButton.UseVisualStyleBackColor = true;

            // OkCancelWorkspaceForm
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(495, 355);
            this.CancelButton = this.m_cancelButton;
            this.AcceptButton = this.m_okButton;
            this.ControlBox = false;
            this.Name = "OkCancelWorkspaceForm";
            this.Text = "OKCancelWorkspaceForm";
            this.navigableControls.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
