/*
 * Progress dialog with two modes: a bounded bar with a cancel button, or a marquee without one.
 * The marquee mode shows itself on its own background thread after a delay. The message-only
 * constructor starts that thread at once. The thread sleeps ShowDelay, then shows the form modally
 * unless Close has already set alreadyClosed. Both the check and Close's write of the flag run
 * under showLock. Close then closes the form through Invoke when called from another thread.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer.Classes;

#endregion Using Directives

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Summary description for ActivityBar.
    /// </summary>
    public sealed class ActivityBar : BaseProgressBar
    {
        #region Private Data

        /// <summary>
        /// Written by Close and the show thread constructor path, read on the show thread; volatile
        /// because the threads differ.
        /// </summary>
        private volatile bool alreadyClosed = false;
        /// <summary>
        /// Milliseconds the show thread waits before displaying the window; defaults to 1500.
        /// </summary>
        private volatile int showDelay = 1500;
        private readonly object showLock = new object();

        #endregion Private Data

        #region Property

        public int ShowDelay
        {
            get { return showDelay; }
            // Values of 200 or below become 200, so 50 gives 200 while 500 stays 500.
            set { showDelay = value <= 200 ? 200 : value; }
        }

        public void Reset()
        {
            prgBar.Value = prgBar.Minimum;
        }

        #endregion Property

        #region Constructor

        /// <summary>
        /// Shared by both public constructors: builds the controls, then applies the style and the
        /// first-line message.
        /// </summary>
        private ActivityBar(Form owner, BaseProgressBarStyle style, string message)
            : base(owner)
        {
            InitializeComponent();

            this.prgBar.Style = this.GetProgressBarStyle(style);
            this.lblMessage.Text = message;
        }

        /// <summary>
        /// Bounded mode uses a Blocks bar with the given range and does not show itself.
        /// </summary>
        public ActivityBar(string message, int minValue, int maxValue, Form owner)
            : this(owner, BaseProgressBarStyle.Blocks, message)
        {
            this.prgBar.Minimum = minValue;
            this.prgBar.Maximum = maxValue;
            this.Text = Application.ProductName;
        }

        /// <summary>
        /// Setting IsCancelSupported here runs the compact layout and DPI scaling before the show
        /// thread starts.
        /// </summary>
        public ActivityBar(string message)
            : this(null, BaseProgressBarStyle.Marquee, message)
        {
            this.IsCancelSupported = false;
            this.Text = Application.ProductName;
            ShowThreadedDialog();
        }

        #endregion Constructor

        #region Events

        private void ShowThreadedDialog()
        {
            // Cleared so that a Close from an earlier run does not stop this show.
            this.alreadyClosed = false;
            Thread thread = new Thread(new ThreadStart(ShowActivityDialog));

            // A background thread does not keep the process alive if the dialog is still waiting
            // or open at exit.
            thread.IsBackground = true;
            thread.Start();
        }

        private void ShowActivityDialog()
        {
            // A task that calls Close within this delay never makes the window appear.
            Thread.Sleep(this.ShowDelay);

            // Held until any window made here is gone, so that Close never waits on this thread.
            lock (this.showLock)
            try
            {
                // Read under showLock, so a Close that has already set the flag prevents the show.
                if (!this.alreadyClosed)
                    this.ShowDialog(this);
            }
            catch (ArgumentException)
            {
                // A form cannot own itself. Mono makes the window on this thread before it refuses, so it is dropped
                // here, as on .NET where none is made, and Close closes the form directly once this thread ends.
                if (this.IsHandleCreated && !this.InvokeRequired)
                    this.DestroyHandle();
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// DialogResult is set before Close so that a modal ShowDialog returns Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is raised by ActivityBar_FormClosing when Close runs below.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ActivityBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including Close called from code, and passes the closing
            // arguments to the base class.
            this.OnCancel(e);
        }

        #endregion Events

        #region Private Methods

        /// <summary>
        /// Compact layout: no description, no cancel button and no control box, with a marquee
        /// animating at speed 5.
        /// </summary>
        private void SetUIForCancelNotSupported()
        {
            ClientSize = new Size(330, 64);
            labelDescription.Visible = false;

            lblMessage.Location = new Point(8, 8);

            prgBar.Size = new Size(310, 24);
            prgBar.Location = new Point(8, 32);

            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            btnCancel.Visible = false;
            prgBar.Style = GetProgressBarStyle(BaseProgressBarStyle.Marquee);
            prgBar.MarqueeAnimationSpeed = 5;
        }

        /// <summary>
        /// Full layout for cancellable work: a Blocks bar, the description label and the cancel
        /// button.
        /// </summary>
        private void SetUIForCancelSupported()
        {
            ClientSize = new Size(378, 120);
            prgBar.Size = new Size(348, 24);
            prgBar.Location = new Point(16, 56);
            prgBar.Style = GetProgressBarStyle(BaseProgressBarStyle.Blocks);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // Must follow the ClientSize assignment above, because the button is centred on the
            // new width.
            btnCancel.Location = GetButtonLocation();
            MaximizeBox = false;
            MinimizeBox = false;
            btnCancel.Visible = true;
            labelDescription.Visible = true;
        }

        /// <summary>
        /// Has the EventHandler signature so Invoke can call it. The cast calls Form.Close, not the
        /// Close below, so showLock is not taken again.
        /// </summary>
        private void CloseThis(object sender, EventArgs e)
        {
            ((Form)this).Close();
        }

        private void SetDpi()
        {
            // Runs after each layout change, so the fixed pixel sizes set above are rescaled every
            // time.
            DpiSetter.SetSize(this);
            DpiSetter.SetSizeAndLocation(prgBar);
            DpiSetter.SetSizeAndLocation(lblMessage);
            DpiSetter.SetSizeAndLocation(btnCancel);
        }

        private Point GetButtonLocation()
        {
            Point point = new Point();

            // With a client width of 378 and a button width of 75, X is 151.
            point.X = (this.ClientSize.Width - btnCancel.Width) / 2;
            point.Y = 88;

            return point;
        }

        #endregion Private Methods

        #region Overrides

        public override int Min
        {
            set
            {
                // Errors from the bar, such as a negative value, are discarded and the old bound
                // remains.
                try
                {
                    prgBar.Minimum = value;
                }
                catch
                { }
            }
        }

        public override int Max
        {
            set
            {
                try
                {
                    prgBar.Maximum = value;
                }
                catch
                { }
            }
        }

        public override int Value
        {
            set
            {
                try
                {
                    // For 40 with a maximum of 100, the bar is set to 41 and then to 40.
                    if (value < prgBar.Maximum)
                    {
                        prgBar.Value = value + 1;
                        prgBar.Value--;
                    }
                    else
                    {
                        // For a value of 100 or 150 with a maximum of 100: the maximum becomes
                        // 101, the value becomes 101 and then 100, and the maximum returns to 100.
                        // Targets at or past the maximum therefore end at the maximum.
                        prgBar.Maximum++;
                        prgBar.Value = prgBar.Maximum;
                        prgBar.Value--;
                        prgBar.Maximum--;
                    }

                    // Repaints now rather than waiting for the message loop.
                    prgBar.Refresh();
                }
                catch
                { }
            }
        }

        public override bool IsCancelSupported
        {
            set
            {
                base.IsCancelSupported = value;

                if (InternalIsCancelSupported)
                    SetUIForCancelSupported();
                else
                    SetUIForCancelNotSupported();
                // Runs after either layout, so both are scaled.
                SetDpi();
            }
        }

        public override BaseProgressBarStyle ProgressBarStyle
        {
            set
            {
                prgBar.Style = GetProgressBarStyle(value);
            }
        }

        private System.Windows.Forms.ProgressBarStyle GetProgressBarStyle(BaseProgressBarStyle style)
        {
            switch (style)
            {
                case BaseProgressBarStyle.Blocks:
                    return System.Windows.Forms.ProgressBarStyle.Blocks;

                case BaseProgressBarStyle.Continuous:
                    return System.Windows.Forms.ProgressBarStyle.Continuous;

                case BaseProgressBarStyle.Marquee:
                    return System.Windows.Forms.ProgressBarStyle.Marquee;
            }

            // Unknown enum values fall back to Marquee.
            return System.Windows.Forms.ProgressBarStyle.Marquee;
        }

        public override string SetMessage
        {
            set
            {
                // The second text line; SetMessageLine1 writes lblMessage instead.
                this.labelDescription.Text = value;
                this.labelDescription.Refresh();
            }
        }

        public override string SetMessageLine1
        {
            set
            {
                this.lblMessage.Text = value;
                this.lblMessage.Refresh();
            }
        }

        public override void ForceFinish()
        {
            // Fills the bar without the step-back used by the Value setter.
            this.prgBar.Value = this.prgBar.Maximum;
        }


        /// <summary>
        /// Hides Form.Close. The flag is set under showLock, so the show thread sees it before
        /// showing or has already passed that check.
        /// </summary>
        public void Close()
        {
            lock (this.showLock)
                this.alreadyClosed = true;

            // Marshals the close to the form's thread when there is a handle and the call comes
            // from another thread.
            if (this.InvokeRequired && this.IsHandleCreated)
                this.Invoke(new EventHandler(this.CloseThis));
            else
                ((Form)this).Close();
        }

        #endregion Overrides

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Exceptions during disposal are swallowed.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        #endregion Dispose

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityBar));
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelDescription = new System.Windows.Forms.Label();
            this.lblMessage = new Ralsanex.FastReporter.Common.UI.Controls.BaseLabel();
            this.SuspendLayout();
            // 
            // prgBar
            // 
            resources.ApplyResources(this.prgBar, "prgBar");
            this.prgBar.Name = "prgBar";
            this.prgBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // ActivityBar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.prgBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivityBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActivityBar_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// May be null; Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //Required field for design support, do not modify
        private System.Windows.Forms.ProgressBar prgBar;
        private Ralsanex.FastReporter.Common.UI.Controls.BaseLabel lblMessage;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label labelDescription;

        #endregion
    }
}
