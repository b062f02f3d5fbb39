using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Form class for the ErrorInjectionConfigView.
    /// </summary>
    public class ErrorInjectionConfigForm : ApplicationWorkspaceForm, IErrorInjectionConfigFormView
    {
        #region -- Constants

        /// <summary>
        /// Form animation timer interval in millisecond (1 second = 1000 millisecond).
        /// </summary>
        private const int TimerInterval = 10;

        /// <summary>
        /// Drop shadow style Constant.
        /// </summary>
        private const int CS_DROPSHADOW = 0x20000; // Windows XP or later only

        #endregion -- Constants

        #region -- Fields

        private Size m_parentErrorInjectionStripControlSize;
        private System.Windows.Forms.Form m_mainForm;

        #endregion -- Fields

        #region -- Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorInjectionConfigForm"/> class.
        /// </summary>
        public ErrorInjectionConfigForm()
            : this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorInjectionConfigForm"/> class.
        /// </summary>
        /// <param name="workContext">The work context interface provide access to global objects.</param>
        /// <param name="workspaceBuilder">The workspace builder used to build the <see cref="IWorkspaceRoot"/>.</param>
        public ErrorInjectionConfigForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
            : base(workContext, workspaceBuilder)
        {
            InitializeComponent();
        }

        #endregion -- Constructors

        #region -- Overrides on Control (Window Styles)

        /// <summary>
        /// Provides the parameters that are needed to create a control.
        /// </summary>
        /// <returns>A CreateParams object that contains the required creation parameters when Windows makes a call to the CreateWindowEx function to create the handle for the control. </returns>
        protected override CreateParams CreateParams
        {
            get
            {
                var param = base.CreateParams;
                param.ClassStyle |= CS_DROPSHADOW;
                return param;
            }
        }

        #endregion -- Overrides on Control (Window Styles)

        #region -- Overrides on Form (Event Handling)

        /// <summary>
        /// Called when the application form load event is fired.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnAppFormLoad(EventArgs e)
        {
            //do nothing.
        }

        /// <summary>
        /// Called when the application form load has completed.
        /// </summary>
        protected override void OnAppFormLoadCompleted()
        {
            this.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            this.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();

            // This has to be done after setting ZoneActivationManager.Enabled to true, in order 
            // to activate the initial zone and correctly place the sliding view.
            this.WorkspaceRoot.ViewActivation.LoadView(this.InitialViewIDToShow);

            // Move the border off-screen, because the form is actually 2 pixels bigger than the workspace view.
            this.ChangeWorkspaceViewBounds(new Rectangle(1, 1, this.Width - 2, this.Height - 2));
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Resize"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SetFormRegion();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Shown"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            SetFormRegion();
        }

        private void m_mainForm_Activated(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Processes a dialog box key.
        /// </summary>
        /// <param name="keyData">One of the <see cref="Keys"/> values that represents the key to process.</param>
        /// <returns>true if the key was processed by the control; otherwise, false.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                if (this.Visible)
                {
                    this.Hide();
                }
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.KeyDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                if (this.Visible)
                {
                    this.Hide();
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Perform default draw
            base.OnPaint(e);

            // Perform custom draw
            using (Pen p = new Pen(RalsanexColors.WorkspaceBorderColor))
            {
                Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                e.Graphics.DrawRectangle(p, rect);
            }
        }

        #endregion -- Overrides on Form (Event Handling)

        #region -- Form portion that slide out

        /// <summary>
        /// Set the graphics path of the form.
        /// </summary>
        private void SetFormRegion()
        {
            if (this.Width != this.m_parentErrorInjectionStripControlSize.Width)
            {
                using (GraphicsPath path = this.GetFormPath())
                {
                    this.Region = new Region(path);
                }
            }
        }

        /// <summary>
        /// Gets the graphics path.
        /// </summary>
        /// <returns></returns>
        private GraphicsPath GetFormPath()
        {
            GraphicsPath path = new GraphicsPath();

            path.AddPolygon(new Point[]
                {
                    new Point(0,0),                                    
                    new Point(this.Width, 0),                         
                    new Point(this.Width, this.Height - m_parentErrorInjectionStripControlSize.Height ),                            
                    new Point(m_parentErrorInjectionStripControlSize.Width, this.Height - m_parentErrorInjectionStripControlSize.Height),                            
                    new Point(m_parentErrorInjectionStripControlSize.Width, this.Height),                            
                    new Point(0, this.Height)   
                });
            return path;
        }

        #endregion -- Form portion that slide out

        #region -- Internal Properties

        /// <summary>
        /// Sets form title.
        /// </summary>
        public string FormTitle
        {
            set { this.Text = value; }
        }

        /// <summary>
        /// Sets error injection control strip size.
        /// </summary>
        public Size ErrorInjectionCtrlStripSize
        {
            set
            {
                this.m_parentErrorInjectionStripControlSize = value;
                this.m_parentErrorInjectionStripControlSize.Width += (this.Width - this.ClientSize.Width);
                // Shadowing does not appear on horizontal sides. Specifically it shows a straight line. Hence not considering the bounding box for that side.
                this.m_parentErrorInjectionStripControlSize.Height += (this.Width - this.ClientSize.Width) / 2;
            }
        }

        #endregion -- Internal Properties

        #region -- Public Methods

        /// <summary>
        /// Closes the form by setting its dialog result.
        /// </summary>
        /// <param name="dialogResult">DialogResult value.</param>
        public void CloseWithAnimation(DialogResult dialogResult)
        {
            this.DialogResult = dialogResult;
        }

        #endregion -- Public Methods

        #region -- IErrorInjectionConfigFormView

        public ViewID InitialViewIDToShow
        {
            private get;
            set;
        }

        public Form MainForm
        {
            get { return m_mainForm; }
            set
            {
                if (!ReferenceEquals(m_mainForm, value))
                {
                    // make sure to unsubscribe from the current form
                    if (m_mainForm != null)
                    {
                        m_mainForm.Activated -= m_mainForm_Activated;
                    }

                    // set the form
                    m_mainForm = value;

                    // subscribe to the new form
                    if (m_mainForm != null)
                    {
                        m_mainForm.Activated += m_mainForm_Activated;
                    }
                }
            }
        }

        #endregion -- IErrorInjectionConfigFormView

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// 
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.MainForm = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the order of elements in this method.
        /// Do not modify the contents of 
        /// this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ErrorInjectionConfigForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.ClientSize = new System.Drawing.Size(693, 354);
            this.ControlBox = false;
            this.TopMost = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ErrorInjectionConfigForm";
            this.ShowInTaskbar = false;
            this.Text = "Error Injection Configuration";
            this.ResumeLayout(false);
        }

        #endregion InitializeComponent

        #endregion Windows Form Designer generated code

        #region IErrorInjectionConfigFormView

        System.Drawing.Size IErrorInjectionConfigFormView.ClientSize
        {
            set { this.ClientSize = value; }
        }

        #endregion IErrorInjectionConfigFormView
    }

}
