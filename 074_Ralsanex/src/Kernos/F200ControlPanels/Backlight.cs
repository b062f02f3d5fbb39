/*
 * Shows the current F200 backlight level on a track bar whose Maximum is 100, and applies every
 * slider change to the hardware through the Ftb200EC singleton. The constructor reads the level,
 * clamps it into the track bar's range and enables a 500 ms timer that repeats the same read, so a
 * change made elsewhere also appears on the slider. Any change of the slider's value, whether from
 * the user or from these reads, is written back by tbBacklight_ValueChanged. OK, Return and Escape
 * all end the dialog by disposing it, and disposing the form also disposes the Ftb200EC instance.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Kernos.F200ControlPanels
{
    /// <summary>
    ///  Class for setting the backlight level on the F200. Also see this documentation for the <a 
    ///  href="/kernos_v7.0.0/Topics/Platform/F200/GetBacklightLevel_Method.htm">GetBacklightLevel()</a> method and
    ///  the <a 
    ///  href="/kernos_v7.0.0/Topics/Platform/F200/SetBacklightLevel_Method.htm">SetBacklightLevel()</a> method.
    /// </summary>
    public class Backlight : System.Windows.Forms.Form
    {
        #region Disposable code

        /// <summary>
        /// Override the dispose method.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                if (this.timerUpdate != null)
                {
                    this.timerUpdate.Dispose();
                }

                // The Ftb200EC singleton is disposed only after the timer, so no tick can call
                // into it once it is gone.
                Ralsanex.Kernos.Platform.Ftb200EC.Instance.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private Ralsanex.Kernos.Windows.Forms.GroupBox gbBacklight;
        private System.Windows.Forms.Label lblHighBacklight;
        private System.Windows.Forms.Label lblLowBacklight;
        private System.Windows.Forms.TrackBar tbBacklight;
        private Timer timerUpdate;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Backlight));
            this.btnOK = new System.Windows.Forms.Button();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.gbBacklight = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.lblHighBacklight = new System.Windows.Forms.Label();
            this.lblLowBacklight = new System.Windows.Forms.Label();
            this.tbBacklight = new System.Windows.Forms.TrackBar();
            this.gbBacklight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBacklight)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 500;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // gbBacklight
            // 
            this.gbBacklight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbBacklight.Controls.Add(this.lblHighBacklight);
            this.gbBacklight.Controls.Add(this.lblLowBacklight);
            this.gbBacklight.Controls.Add(this.tbBacklight);
            resources.ApplyResources(this.gbBacklight, "gbBacklight");
            this.gbBacklight.Name = "gbBacklight";
            this.gbBacklight.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblHighBacklight
            // 
            resources.ApplyResources(this.lblHighBacklight, "lblHighBacklight");
            this.lblHighBacklight.Name = "lblHighBacklight";
            // 
            // lblLowBacklight
            // 
            resources.ApplyResources(this.lblLowBacklight, "lblLowBacklight");
            this.lblLowBacklight.Name = "lblLowBacklight";
            // 
            // tbBacklight
            // 
            this.tbBacklight.LargeChange = 20;
            resources.ApplyResources(this.tbBacklight, "tbBacklight");
            this.tbBacklight.Maximum = 100;
            this.tbBacklight.Name = "tbBacklight";
            this.tbBacklight.SmallChange = 10;
            this.tbBacklight.TickFrequency = 10;
            this.tbBacklight.ValueChanged += new System.EventHandler(this.tbBacklight_ValueChanged);
            // 
            // Backlight
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbBacklight);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Backlight";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.gbBacklight.ResumeLayout(false);
            this.gbBacklight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBacklight)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Create the instance of the Backlight tool.
        /// </summary>
        public Backlight()
        {
            InitializeComponent();

            this.Text = Ralsanex.Kernos.F200ControlPanels.Properties.Resources.BacklightWindowText;

            uint dwBacklightLevel = 0;
            // dwBacklightLevel starts at 0 and receives the hardware level through the ref
            // argument.
            Ralsanex.Kernos.Platform.Ftb200EC.Instance.GetBacklightLevel(ref dwBacklightLevel);

            // TrackBar.Value throws for values outside Minimum..Maximum, so the reading is clamped
            // first; comparing the uint with the int bounds widens both to long, so nothing wraps.
            // For example, a reading of 150 sets Value to 100, and because Value changed,
            // tbBacklight_ValueChanged writes 100 back to the hardware.
            if (dwBacklightLevel < tbBacklight.Minimum)
            {
                tbBacklight.Value = tbBacklight.Minimum;
            }
            else if (dwBacklightLevel > tbBacklight.Maximum)
            {
                tbBacklight.Value = tbBacklight.Maximum;
            }
            else
            {
                tbBacklight.Value = (int)dwBacklightLevel;
            }

            // Polling starts only after the initial value is in place, and each tick repeats the
            // read-and-clamp above.
            timerUpdate.Enabled = true;
        }

        /// <summary>
        ///  Raises the <see cref="Form.Closed" /> event.
        /// </summary>
        /// <param name="e"> </param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Disposing after the base close runs Dispose(bool), which releases the timer and the
            // Ftb200EC instance.
            Dispose();
        }

        /// <summary>
        ///  Raises the <see cref="Control.KeyUp" /> event.
        /// </summary>
        /// <param name="e"> </param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Return and Escape both close the dialog the same way. Slider moves are applied
            // immediately, so Escape has nothing to undo.
            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.Escape:
                    Dispose();
                    break;
            }

            base.OnKeyUp(e);
        }

        /// <summary>
        ///  Occurs when the value of the TrackBar.Value property changes, either by movement of the slider or by setting the value property.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        /// <seealso cref="Ralsanex.Kernos.Platform.Ftb200EC.SetBacklightLevel(uint)" />
        private void tbBacklight_ValueChanged(object sender, EventArgs e)
        {
            // Changes made by the constructor and the timer are written here as well. Setting
            // Value to the value it already holds raises no ValueChanged, so an unchanged reading
            // causes no write.
            Ralsanex.Kernos.Platform.Ftb200EC.Instance.SetBacklightLevel((uint)tbBacklight.Value);
        }

        /// <summary>
        ///  Raised when the user clicks the OK button.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK only disposes the form, because the chosen level was already applied when the
            // slider moved.
            Dispose();
        }

        /// <summary>
        /// Occurs when the timer is enabled and time interval has elapsed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            uint dwBacklightLevel = 0;
            Ralsanex.Kernos.Platform.Ftb200EC.Instance.GetBacklightLevel(ref dwBacklightLevel);

            // This is the same clamp as the constructor's. For example, a reading of 255 shows as
            // 100 and, if the slider held another value, writes 100 back to the hardware.
            if (dwBacklightLevel < tbBacklight.Minimum)
            {
                tbBacklight.Value = tbBacklight.Minimum;
            }
            else if (dwBacklightLevel > tbBacklight.Maximum)
            {
                tbBacklight.Value = tbBacklight.Maximum;
            }
            else
            {
                tbBacklight.Value = (int)dwBacklightLevel;
            }
        }
    }
}
