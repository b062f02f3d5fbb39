namespace Ralsanex.ElvoNix.Pca.Interface.UI {

    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// This form will be hosted in the PCA application.
    /// </summary>
    internal class ChangeOperatorForm2 : Form {

        public ChangeOperatorForm2(IPCAService service) {
            if (service == null) {
                throw new ApplicationException("service instance cannot be null");
            }

            InitializeComponent();

            // Extract icon
            Icon icon = ExtractIconHelper.ExtractIcon();
            if (icon != null) {
                Icon = icon;
            }

            ChangeOperatorPage page = new ChangeOperatorPage(service);
            m_view = page;
            ClientSize = page.ClientSize;
            Controls.Add(page);

            Text = "Operator Name";
            MaximizeBox = false;
            MinimizeBox = false;
            SizeGripStyle = SizeGripStyle.Hide;
            FormBorderStyle = FormBorderStyle.FixedSingle; // Prevent resizing
            Left = (Screen.PrimaryScreen.Bounds.Width - Width) / 2; // Center horizontally
            Top = (Screen.PrimaryScreen.Bounds.Height - Height) / 2; // Center vertically
            WindowState = FormWindowState.Normal;
        }

        #region Overriden form methods
        /// <summary>
        /// Gets the Operator view.
        /// </summary>
        /// <value>The view.</value>
        public ChangeOperatorPage View {
            get { return m_view; }
        }

        /// <summary>
        /// Called when the form is closed.
        /// </summary>
        /// <param name="e">Event args.</param>
        protected override void OnClosed(EventArgs e) {
            DialogResult = m_view.ApplyResult;

            base.OnClosed(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeOperatorForm2));
            SuspendLayout();
            //
            // ChangeOperatorForm2
            //
            ClientSize = new Size(292, 266);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "ChangeOperatorForm2";
            ResumeLayout(false);
        }

        #endregion

        #region Private Fields

        private ChangeOperatorPage m_view;
        private IContainer components;

        #endregion
    }
}
