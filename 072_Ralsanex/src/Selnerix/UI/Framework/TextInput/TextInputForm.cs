using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// This [abstract] form implements a normal keyboard driven dialog anyone could invoke to
	///  submit an input of some sort (text, number, time...), providing: 
	///		
    ///			- an [abstract] 'content window' [external]
	///			- an [abstract] 'input validation event'
    ///				that internal input validation code will feed.
	///
    ///		NOTE: 
    ///			- The input validation event IS called BEFORE the form closing !!
    ///				Client MUST NOT catch closing event to check input validity.
    ///				Will be Cancelled otherwise !
    /// </summary>
    public class TextInputForm : Form, ITextInputForm
    {
        #region members

        protected IEditionControl m_editionControl; 
        private IContainer components;

        #endregion

        #region events

        /// <summary>
        /// Forwards to Form.Closing so the manager can subscribe through the interface; a handler
        /// there can cancel the close.
        /// </summary>
        event System.ComponentModel.CancelEventHandler ITextInputForm.Closing
        {
            add { Closing += value; }
            remove { Closing -= value; }
        }

        #endregion

        #region construction

        public TextInputForm()
        {
            // Must come before InitializeComponent, which sets a transparent BackColor. Windows
            // Forms throws when a control gets a transparent back color without this style.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
        }

        #endregion

        // Add a drop shadow to the window
        private const int CS_DROPSHADOW = 0x00020000;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parms = base.CreateParams;
                // OR keeps the base class styles. With FormBorderStyle.None, the shadow is the
                // only visible edge of the dialog.
                parms.ClassStyle |= CS_DROPSHADOW;
                return parms;
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // This works around a random crash being present (Can't create Graphics object for window that has 0 area)
            Graphics g = e.Graphics;
            // The gradient runs diagonally from the top-left to the bottom-right corner. It fills
            // the whole client area and replaces the default background paint.
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(Width, Height),
                Color.FromArgb(32, 64, 96), Color.FromArgb(86, 118, 150)))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
        }
		#region accessor

        public IEditionControl  EditionControl		{ get { return m_editionControl; } }

        #endregion

        #region events

        /// <summary>
        /// With no subscriber, pressing help does nothing.
        /// </summary>
        protected void OnHelpButtonPressed()
        {
            if (HelpButtonPressed != null)
                HelpButtonPressed(this, EventArgs.Empty);
        }

        #endregion

		#region Methods

        public event EventHandler HelpButtonPressed;

        /// <summary>
        /// Derived forms must assign m_editionControl in their constructor; while it is null, this
        /// call throws.
        /// </summary>
        public void SetFocusOnEditionControl()
        {
            EditionControl.SetFocus();
        }

        #endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
        
            base.Dispose( disposing );
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TextInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ClientSize = new System.Drawing.Size(435, 301);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextInputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TextInputForm";
            this.ResumeLayout(false);

        }
        #endregion

        #region ITextInputForm Members

        /// <summary>
        /// These explicit members only forward to Form, so callers holding the interface get the
        /// plain dialog behaviour.
        /// </summary>
        DialogResult ITextInputForm.ShowDialog(IWin32Window owner)
        {
            return this.ShowDialog(owner);
        }

        DialogResult ITextInputForm.DialogResult
        {
            get { return this.DialogResult; }
        }

        void ITextInputForm.Close()
        {
            this.Close();
        }

        bool ITextInputForm.Visible
        {
            get { return this.Visible; }
        }
        #endregion
    }
}
