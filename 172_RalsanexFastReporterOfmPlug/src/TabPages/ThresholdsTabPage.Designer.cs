namespace Ralsanex.FastReporter.OfmPlug.TabPages
{
    internal sealed partial class ThresholdsTabPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelMeasurementType = new System.Windows.Forms.Label();
            this.ofmThresholdsControl = new Ralsanex.FastReporter.OfmPlug.UI.OfmThresholdsControl();
            this.SuspendLayout();
            // 
            // labelMeasurementType
            // 
            this.labelMeasurementType.AutoSize = true;
            this.labelMeasurementType.Location = new System.Drawing.Point(9, 5);
            this.labelMeasurementType.Name = "labelMeasurementType";
            this.labelMeasurementType.Size = new System.Drawing.Size(36, 13);
            this.labelMeasurementType.TabIndex = 0;
            this.labelMeasurementType.Text = "OFM";
            // 
            // ofmThresholdsControl
            // 
            this.ofmThresholdsControl.Location = new System.Drawing.Point(0, 28);
            this.ofmThresholdsControl.Name = "ofmThresholdsControl";
            this.ofmThresholdsControl.Size = new System.Drawing.Size(900, 500);
            this.ofmThresholdsControl.TabIndex = 1;
            this.ofmThresholdsControl.AutoSize = true;
            this.ofmThresholdsControl.OnThresholdsModified += new System.EventHandler<Ralsanex.FastReporter.Ofm.Thresholds.ModifyThresholdsEventArgs>(this.OfmThresholdsControl_OnThresholdsModified);
            // 
            // ThresholdsTabPage
            // 
            this.AutoScroll = true;
            this.Name = "Thresholds";
            this.Controls.Add(this.labelMeasurementType);
            this.Controls.Add(this.ofmThresholdsControl);
            this.Size = new System.Drawing.Size(843, 415);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelMeasurementType;
        private Ralsanex.FastReporter.OfmPlug.UI.OfmThresholdsControl ofmThresholdsControl;
    }
}
