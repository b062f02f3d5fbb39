/*
 * Status bar control that places a ProgressBar over the left 70% of a bordered panel and a
 * PassFailStatus over the rest, both fed from one PowerMeterValues. Its width depends on the UI
 * platform and on whether exactly two measurements are being processed. UpdateStatusBar resizes
 * the control, then pushes the new values into both children.
 */
namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    using System.Windows.Forms;
    using System.Drawing;

    using OLM.Framework;
    using Ralsanex.Umm;
    using Ralsanex.Olm.Cuif.Windows.Controls.Properties;
    using Ralsanex.Kernos.UI.Plugin;
    using Ralsanex.Kernos.UI.Framework;


    /// <summary>
    /// Control to initialize and holds controls displayed in the status bar.
    /// </summary>
    public class PowerMeterStatusBar : UserControl
    {
        #region Constants

        /// <summary>
        /// Height shared by the control, the panel and both children; UpdateStatusBar uses the
        /// literal 34 for the same height.
        /// </summary>
        private const int CONTROL_HEIGHT = 34;
        
        #endregion

        #region Private Declaration

        private Panel panel;
        private ProgressBar progressBar;
        private PassFailStatus passFailStatus;
        private System.ComponentModel.IContainer components;

        #endregion Private Declaration
        
        #region Constructors
        /// <summary>
        /// Public Constructor
        /// </summary>
        public PowerMeterStatusBar(PowerMeterValues pmValues)
        {
            this.InitializeComponent();
            // The size must be set before the panel is built, since the panel copies this.Width
            // and both children derive their widths from the panel. Exactly two processing
            // measurements give the narrow width; any other count doubles it. A platform other
            // than Compact or UltraCompact keeps the size from InitializeComponent.
            switch (PlugOperations.PowerMeterViewSupportedPlatform)
            { 
                case SupportedUIPlatform.Compact:
                    {
                        if (PlugOperations.ProcessingMeasurements.Count == 2)
                        {
                            this.Size = new Size(330, CONTROL_HEIGHT);
                        }
                        else
                        {
                            this.Size = new Size(660, CONTROL_HEIGHT);
                        }
                    }
                    break;
                case SupportedUIPlatform.UltraCompact:
                    {
                        if (PlugOperations.ProcessingMeasurements.Count == 2)
                        {
                            this.Size = new Size(251, CONTROL_HEIGHT);
                        }
                        else
                        {
                            this.Size = new Size(502, CONTROL_HEIGHT);
                        }

                    }
                    break;
            }
            this.panel = new Panel();
            this.panel.SuspendLayout();
            this.panel.Location = new Point(0, 0);
            this.panel.Size = new Size(this.Width,CONTROL_HEIGHT);
            this.panel.BorderStyle=BorderStyle.FixedSingle;
            // Order matters: initPassFailStatus reads progressBar.Width, so the progress bar must
            // exist first. With a width of 330 the bar is 231 wide, and the pass/fail control
            // starts at x 231 and is 99 wide.
            this.initProgressBar(pmValues);
            this.initPassFailStatus(pmValues);
            this.panel.Controls.Add(this.passFailStatus);
            this.panel.Controls.Add(this.progressBar);
            this.panel.ResumeLayout();
            this.Controls.Add(this.panel);
            // ProgressBar lays out its labels in its own constructor, before initProgressBar
            // resizes it, so this update redoes that layout at the final width.
            this.createProgressBar(pmValues);
            this.createPassFailStatus(pmValues);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Method to Update the status bar
        /// </summary>
        public void UpdateStatusBar(PowerMeterValues pmValues, bool isFirstMeasureToBeUpdated)
        {
            // Every platform other than UltraCompact uses 330. Only this control is resized here;
            // the panel and both children keep the sizes set in the constructor.
            int pairWidth = (PlugOperations.PowerMeterViewSupportedPlatform == SupportedUIPlatform.UltraCompact) ? 251 : 330;
            if (PlugOperations.ProcessingMeasurements.Count == 2)
            {
                if (this.Width != pairWidth || this.Height != 34)
                {
                    this.Size = new System.Drawing.Size(pairWidth, 34);
                }
            }
            else
            {
                this.Size = new System.Drawing.Size(pairWidth * 2, 34);
            }
            
           this.createProgressBar(pmValues); 
           if (isFirstMeasureToBeUpdated)
            {
                this.createPassFailStatus(pmValues);
            }
            else
            {
                this.createPassFailStatus(pmValues);
            }

            
        }
        #endregion

        #region Private Methods
       
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PowerMeterStatusBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PowerMeterStatusBar";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Method to initialize the progress bar with 
        /// </summary>
        /// <param name="pmValues"></param>
        private void createProgressBar(PowerMeterValues pmValues)
        {
           this.progressBar.UpdateProgressBar(pmValues);
        }

        /// <summary>
        /// Initializes the passfail control
        /// </summary>
        /// <param name="pmValues"></param>
        private void createPassFailStatus(PowerMeterValues pmValues)
        {
            this.passFailStatus.UpdateStatus(pmValues.PowerResultStatus);
        }

        /// <summary>
        /// Method to initialize the passfail status control
        /// </summary>
        private void initPassFailStatus(PowerMeterValues pmValues)
        {
            // Placed at 70% of the panel width, flush with the progress bar's right edge, and
            // given the remaining width.
            passFailStatus = new PassFailStatus(pmValues.PowerResultStatus);
            this.passFailStatus.Location = new Point((int)(panel.Width * .70), 0);
            this.passFailStatus.Size = new Size((panel.Width - this.progressBar.Width), CONTROL_HEIGHT);
        }
        /// <summary>
        /// method to initialize the progress bar control
        /// </summary>
        private void initProgressBar(PowerMeterValues pmValues)
        {
            // The ProgressBar constructor sets its own size; the size set here replaces it.
            this.progressBar = new ProgressBar(pmValues);
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Size = new System.Drawing.Size((int)(panel.Width * .70), CONTROL_HEIGHT);
        }
        #endregion


        #region Protected Methods

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Base disposal also disposes the panel and, through it, both children.
            if (disposing && (components != null))
            {
                components.Dispose();
            
            }
            base.Dispose(disposing);
        }

        #endregion
               
    }
}
