/*
 * Hosts a workspace view with a fixed strip below it that holds a Close button and a help button.
 * Setting WorkspaceViewSize sizes the client area to the view plus that strip, and moves the
 * view's bounds when the form is visible. The help button raises HelpClicked. CloseClicked is
 * raised from the base OnAppFormClosing hook rather than from a click handler on the Close button,
 * which only carries DialogResult.Cancel. TitleBarText exists only between wrapping and unwrapping
 * of view items.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI.Properties;

namespace Ralsanex.Protocol.Application.UI
{
    [CoverageExclude]
    public sealed class CloseWorkspaceForm : ApplicationWorkspaceForm, ICloseWorkspaceForm
    {
        /// <summary>
        /// Height reserved under the workspace view for the button row. For example, a 495x311 view
        /// gives the 495x355 client size set in InitializeComponent, and the buttons at y=318 fall
        /// inside the strip.
        /// </summary>
        const int ButtonZoneHeight = 44;

        #region Construction / Destruction / Initialization
        public CloseWorkspaceForm(
            IWorkContext workContext,
            WorkspaceBuilder workspaceBuilder)
            : this(workContext, workspaceBuilder, false)
        {
        }

        public CloseWorkspaceForm(
            IWorkContext workContext,
            WorkspaceBuilder workspaceBuilder,
            bool supportKeypadNavigation)
            : base(workContext, workspaceBuilder, supportKeypadNavigation)
        {
            InitializeComponent();

            // Replaces the "[Close]" placeholder text with the localized resource text. This must
            // follow InitializeComponent, which is where the button is created.
            m_closeButton.Text = LanguageResources.Close;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons go into the base's navigableControls container, not straight onto the form.
        /// The Close button is anchored bottom-right and the help button bottom-left, so both stay
        /// in the strip when the form resizes.
        /// </summary>
        private void InitializeComponent()
        {
            m_closeButton = new XButton();
            m_helpButton = new HelpButton();
            navigableControls.SuspendLayout();
            SuspendLayout();
            //
            // navigableControls
            //
            navigableControls.Controls.Add(m_closeButton);
            navigableControls.Controls.Add(m_helpButton);
            //
            // m_closeButton
            //
            m_closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_closeButton.AvsRegistrationName = null;
            m_closeButton.DialogResult = DialogResult.Cancel;
            m_closeButton.Font = new Font("Tahoma", 9F);
            m_closeButton.ForeColor = Color.FromArgb(0, 0, 0);
            m_closeButton.Location = new Point(410, 318);
            m_closeButton.Name = "m_closeButton";
            m_closeButton.RepeatKeyboardClick = false;
            m_closeButton.RepeatMouseClick = false;
            m_closeButton.Size = new Size(80, 32);
            m_closeButton.TabIndex = 0;
            m_closeButton.Text = "[Close]";
            m_closeButton.UseVisualStyleBackColor = true;
            //
            // m_helpButton
            //
            m_helpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_helpButton.AvsRegistrationName = null;
            m_helpButton.DialogResult = DialogResult.None;
            m_helpButton.Font = new Font("Tahoma", 9F);
            m_helpButton.ForeColor = Color.FromArgb(0, 0, 0);
            m_helpButton.Location = new Point(8, 318);
            m_helpButton.Name = "m_helpButton";
            m_helpButton.RepeatKeyboardClick = false;
            m_helpButton.RepeatMouseClick = false;
            m_helpButton.Size = new Size(32, 32);
            m_helpButton.TabIndex = 1;
            m_helpButton.Click += new EventHandler(m_helpButton_Click);
            m_helpButton.UseVisualStyleBackColor = true;
            //
            // CloseWorkspaceForm
            //
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(495, 355);
            Name = "CloseWorkspaceForm";
            Text = "CloseWorkspaceForm";
            ControlBox = false;
            navigableControls.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void m_helpButton_Click(object sender, EventArgs e)
        {
            OnHelpClicked();
        }    

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The factory is given the form itself to build the title text item.
            TitleBarText = applicationUIFactory.CreateTextViewItem(this);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // After unwrapping, callers see null until the next wrap.
            TitleBarText = null;
        }

        #endregion

        #region ICloseWorkspaceForm Members

        public ITextViewItem TitleBarText { get; private set; }

        public event EventHandler CloseClicked;

        public event EventHandler HelpClicked;

        private void OnCloseClicked()
        {
            if (CloseClicked != null)
            {
                CloseClicked(this, EventArgs.Empty);
            }
        }

        private void OnHelpClicked()
        {
            if (HelpClicked != null)
            {
                HelpClicked(this, EventArgs.Empty);
            }
        }

        #endregion

        #region ApplicationWorkspaceForm Implementation
        /// <summary>
        /// The view starts at the top-left corner, which leaves the ButtonZoneHeight strip below
        /// it.
        /// </summary>
        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            return new Rectangle(0, 0, WorkspaceViewSize.Width, WorkspaceViewSize.Height);
        }

        protected override void OnAppFormClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The cancel arguments are left untouched. Every closing that reaches this hook raises
            // CloseClicked.
            OnCloseClicked();
        }

        public override Size WorkspaceViewSize
        {
            internal get
            {
                return m_workspaceViewSize;
            }
            set
            {
                // The size is always stored. The client area grows by ButtonZoneHeight even while
                // the form is hidden, and InitializeWorkspaceViewBounds reads the stored value
                // later.
                m_workspaceViewSize = value;
                ClientSize = new System.Drawing.Size(value.Width, value.Height + ButtonZoneHeight);

                // Live bounds change only when the form is shown. A hidden form relies on
                // InitializeWorkspaceViewBounds instead.
                if (Visible)
                {
                    ChangeWorkspaceViewBounds(new Rectangle(0, 0, WorkspaceViewSize.Width, WorkspaceViewSize.Height));
                }
            }
        }

        /// <summary>
        /// Explicit interface implementation that exposes the base class's WorkspaceRoot.
        /// </summary>
        IWorkspaceRoot IApplicationWorkspaceForm.WorkspaceRoot
        {
            get
            {
                return base.WorkspaceRoot;
            }
        }
        #endregion

        #region Data Members

        private System.ComponentModel.IContainer components;
        private XButton m_closeButton;
        private Size m_workspaceViewSize;
        private HelpButton m_helpButton;

        #endregion // Data Members
    }
}
