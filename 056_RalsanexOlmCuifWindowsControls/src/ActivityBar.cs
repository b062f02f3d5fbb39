#region
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.Windows.Controls.Properties;
#endregion

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    // public class exposed:
    // - event CancelButtonClick
    // - property Min (int)
    // - property Max (int)
    // - property IsCancelSupported 
    // - property Value (int)
    // - Operation methods:
    // - ActivityBar() ctor
    // - ShowDialog (method exposed by the Form class) - do not use Show method or create a second instance of the class
    // - HideActivityBar

    public class ActivityBar : Form
    {
        /// <summary>
        /// Raised from FormClosing, so a click on the Cancel button reaches subscribers once.
        /// </summary>
        public event EventHandler CancelButtonClick;
        private IContainer components;
        private bool isCancelSupported;
        private ProgressBar prgBar;
        private Label lblMessage;
        private Button btnCancel;
        private Label labelDescription;
        /// <summary>
        /// Initial value is below the 100 floor that the ShowDelay setter enforces; it only applies
        /// until that setter is used.
        /// </summary>
        private int showDelay = 50;

        private ActivityBar(ProgressBarStyle style, string message)
        {
            InitializeComponent();
            prgBar.Style = style;
            lblMessage.Text = message;
            prgBar.MarqueeAnimationSpeed = 30;
            StartPosition = FormStartPosition.CenterParent;
            AllowTransparency = true;
        }

        /// <summary>
        /// Constructor para barra de progreso (blocks)
        /// </summary>
        /// <param name="message">Mensaje que aparece como mensaje de la barra</param>
        /// <param name="minValue">Mínimo valor de la barra de progreso</param>
        /// <param name="maxValue">Máximo valor de la barra de progreso</param>
        public ActivityBar(string message, int minValue, int maxValue, Form owner)
            : this(ProgressBarStyle.Blocks, message)
        {
            prgBar.Minimum = minValue;
            prgBar.Maximum = maxValue;
            Owner = owner;
            this.Text = Application.ProductName;
        }

        /// <summary>
        /// Constructor para barra de movimiento constante (marquee)
        /// </summary>
        /// <param name="message">Mensaje que aparece como mensaje de la barra</param>
        /// <param name="title">El título del formulario de la barra</param>
        public ActivityBar(string message, string title, Form owner)
            : this(ProgressBarStyle.Marquee, message)
        {
            IsCancelSupported = false;
            this.Text = title;
            Owner = owner;
        }

        /// <summary>
        ///  Propiedad que indica si el delay (en milisegundos antes de que aparezca este formulario
        /// </summary>
        public int ShowDelay
        {
            get { return showDelay; }
            set
            {
                // Any value of 100 or less, including zero and negatives, is stored as 100, so the
                // delay can never be set shorter than 100 ms through this property.
                if (value <= 100) showDelay = 100;
                else
                    showDelay = value;
            }
        }

        /// <summary>
        /// Mínimo valor de la barra
        /// </summary>
        public int Min
        {
            set
            {
                // ProgressBar throws when the new minimum is negative; the exception is swallowed
                // and the old minimum stays.
                try
                {
                    prgBar.Minimum = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Valor máximo de la barra
        /// </summary>
        public int Max
        {
            set
            {
                // ProgressBar throws when the new maximum is negative; the exception is swallowed
                // and the old maximum stays.
                try
                {
                    prgBar.Maximum = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// valor actual de la barra
        /// </summary>
        public int Value
        {
            set
            {
                // A value outside Minimum..Maximum makes ProgressBar throw; it is swallowed, so
                // the bar keeps its last position instead of clamping.
                try
                {
                    prgBar.Value = value;
                    // Refresh repaints at once, so the bar moves even while the caller keeps the
                    // UI thread busy between updates.
                    prgBar.Refresh();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Propiedad indica si se setea el formulario cancelable
        /// </summary>
        public bool IsCancelSupported
        {
            set
            {
                isCancelSupported = value;
                // Enabling cancel switches to Blocks style and the taller 378x120 layout; the
                // Cancel button is centred only after ClientSize is set, because its position
                // depends on the width.
                if (isCancelSupported)
                {
                    ClientSize = new Size(378, 120);
                    prgBar.Size = new Size(348, 24);
                    prgBar.Location = new Point(16, 56);
                    prgBar.Style = ProgressBarStyle.Blocks;
                    FormBorderStyle = FormBorderStyle.FixedSingle;
                    btnCancel.Location = getButtonLocation();
                    MaximizeBox = false;
                    MinimizeBox = false;
                    btnCancel.Visible = true;
                    labelDescription.Visible = true;
                }
                else
                {
                    ClientSize = new Size(288, 64);
                    labelDescription.Visible = false;
                    lblMessage.Location = new Point(8, 8);
                    prgBar.Size = new Size(272, 24);
                    prgBar.Location = new Point(8, 32);
                    // Hiding the control box removes the window close button, so without cancel
                    // support the dialog can only be closed from code.
                    ControlBox = false;
                    FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    btnCancel.Visible = false;
                    // Setting this to false always forces Marquee, even after the Blocks
                    // constructor, so Min, Max and Value then have no visible effect.
                    prgBar.Style = ProgressBarStyle.Marquee;
                }
            }
        }

        /// <summary>
        /// Obtiene el punto donde se encuentra el botón de cancelar (Cancel)
        /// </summary>
        private Point getButtonLocation()
        {
            Point p = new Point();
            // Centres the button horizontally: with width 378 and a 75-wide button, x = (378 - 75)
            // / 2 = 151.
            int x = (ClientSize.Width - btnCancel.Width)/2;
            // Fixed offset below the bar, which sits at y 56 with height 24 in the cancellable
            // layout.
            int y = 88;
            p.X = x;
            p.Y = y;
            return p;
        }

        /// <summary>
        /// Muestra el formulario que contiene la barra de progreso.
        ///</summary>
        private void showDialog()
        {
            // Blocks the calling thread for the delay before ShowDialog, which itself blocks until
            // the form closes; call it from the thread that owns the owner form.
            Thread.Sleep(showDelay);
            ShowDialog();
        }

        public void ShowActivityBar()
        {
            showDialog();
        }

        public string SetMessage
        {
            set
            {
                labelDescription.Text = value;
                labelDescription.Refresh();
            }
        }


        public void ForceFinish()
        {
            // Assigns directly without the try/catch used in Value, so an invalid range here
            // throws to the caller.
            prgBar.Value = prgBar.Maximum;
        }

        public void Reset()
        {
            prgBar.Value = prgBar.Minimum;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CancelButtonClick is raised by ActivityBar_FormClosing when the form closes below.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ActivityBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CancelButtonClick != null) CancelButtonClick(sender, e);
        }

        public void HideActivityBar()
        {
            // Only makes the form fully transparent, relying on AllowTransparency set in the
            // constructor; the modal dialog stays open and keeps blocking until closed.
            Opacity = 0;
        }

        #region Control Container

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Exceptions thrown while disposing, including from base.Dispose, are swallowed.
                if (disposing && components != null)
                    components.Dispose();

                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (ActivityBar));
            prgBar = new ProgressBar();
            btnCancel = new Button();
            labelDescription = new Label();
            lblMessage = new Label();
            SuspendLayout();
            // 
            // prgBar
            // 
            resources.ApplyResources(prgBar, "prgBar");
            prgBar.Name = "prgBar";
            prgBar.Style = ProgressBarStyle.Marquee;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // labelDescription
            // 
            resources.ApplyResources(labelDescription, "labelDescription");
            labelDescription.Name = "labelDescription";
            // 
            // lblMessage
            // 
            resources.ApplyResources(lblMessage, "lblMessage");
            lblMessage.Name = "lblMessage";
            // 
            // ActivityBar
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(labelDescription);
            Controls.Add(btnCancel);
            Controls.Add(lblMessage);
            Controls.Add(prgBar);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActivityBar";
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosing += ActivityBar_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
