/*
 * Draws a horizontal power gauge from three labels instead of custom painting. Two pale red labels
 * shade the areas below the minimum threshold and above the maximum threshold, and a third label's
 * width shows the measured power, coloured by pass or fail status. UpdateProgressBar reads the
 * thresholds and resets the fixed scale from Constant.MINIMUM_THRESHOLD to
 * Constant.MAXIMUM_THRESHOLD. showProgress then shifts everything so the scale starts at 0 and
 * converts values to pixel positions. The layout uses the current Width, so it must be redone
 * after a resize.
 */
namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using Ralsanex.Umm;
    using OLM.Framework;
    using Ralsanex.Kernos;

    /// <summary>
    /// Control to display progress bar
    /// </summary>
    public class ProgressBar : UserControl
    {
        #region Private Declarations
        
        ///Constants
        private const int height = 37; //used to set height to label
        
        /// <summary>
        /// Current power value display on control
        /// </summary>
        private double powerValue;

        /// <summary>
        /// Taken from each PowerMeterValues; it selects the power label's colour and visibility.
        /// </summary>
        private MeasureState powerResultStatus;

        /// <summary>
        /// Display the minimum threshold value
        /// </summary>
        private double thresholdMinValue;

        /// <summary>
        /// Display the maximum threshold value
        /// </summary>
        private double thresholdMaxValue;
        
        /// <summary>
        /// Will display the minimum range value
        /// </summary>
        private double rangeMinValue;
        /// <summary>
        /// display the maximum range value
        /// </summary>
        private double rangeMaxValue;
        
        /// <summary>
        /// Display the minimum value progress 
        /// </summary>
        private Label lblMinPower;
        /// <summary>
        /// Display the maximum threshold
        /// </summary>
        private Label lblMaxPower;
        /// <summary>
        /// Display the current power progress
        /// </summary>
        private Label lblPower;
        
        /// <summary>
        /// "-INF" as fetched from PowerMeter.
        /// </summary>
        private string powerMeterNegativeInfinity;
        
        /// <summary>
        /// "+INF" as fetched from PowerMeter.
        /// </summary>
        private string powerMeterPositiveInfinity;

        private System.ComponentModel.IContainer components;
        
        #endregion

        #region Properties


        /// <summary>
        ///Display the current power
        /// </summary>
        public double PowerValue
        {
            // After a numeric layout this holds the shifted value, power minus
            // Constant.MINIMUM_THRESHOLD, because showProgress adds the offset in place; after a
            // non-numeric layout it is 0.
            get
            {
                return this.powerValue;
            }
            set
            {
                this.powerValue = value;
            }
        }

        public MeasureState PowerResultStatus
        {
            get 
            {
                return this.powerResultStatus;
            }
            set 
            {
                this.powerResultStatus = value;
            }
        }


        #endregion

        #region Constructors
        
        /// <summary>
        /// constructor for powermetertProgressbar.
        /// </summary>
        public ProgressBar(PowerMeterValues pmValues)
        {
           
            InitializeComponent();
            // Integer division of the default width by the number of processing measurements; a
            // count of 0 throws DivideByZeroException.
            int width = this.Width / PlugOperations.ProcessingMeasurements.Count;
            this.Size = new System.Drawing.Size(width, height);
            
            this.lblMinPower = new Label();
            this.lblMaxPower = new Label();
            this.lblPower = new Label();
            
            this.Controls.Add(this.lblMinPower);
            this.Controls.Add(this.lblMaxPower);
            this.Controls.Add(this.lblPower);
            
            // Lays out at the width just set; if the owner resizes the control later, it must call
            // UpdateProgressBar again.
            displayProgressBar(pmValues);
            
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            this.powerMeterNegativeInfinity = Properties.Resources.PMLow;
            this.powerMeterPositiveInfinity = Properties.Resources.PMHigh;
            
         }


        #endregion Constructors

        #region PrivateMethods

        /// <summary>
        /// Method to Display Progress
        /// </summary>
        private void displayProgressBar(PowerMeterValues pmValues)
        {
            this.UpdateProgressBar(pmValues);
        }

        public void UpdateProgressBar(PowerMeterValues pmValues)
        {
            
            this.powerResultStatus = pmValues.PowerResultStatus;
            
            // The thresholds go through the formatter and are parsed back with its Power format
            // provider, so the bar uses the same rounding as the displayed thresholds.
            // double.Parse throws FormatException if the formatted text is not a number.
            thresholdMinValue = double.Parse(ServiceRepository.PMFormatter.FormatThresholdPower(pmValues.ThresholdMinValue), ServiceRepository.PMFormatter.Power);
            thresholdMaxValue = double.Parse(ServiceRepository.PMFormatter.FormatThresholdPower(pmValues.ThresholdMaxValue), ServiceRepository.PMFormatter.Power);
            // The range must be reset before every showProgress. showProgress shifts these fields
            // so that rangeMinValue becomes 0; without the reset, the next offset would be 0 and
            // the freshly parsed thresholds would stay unshifted.
            rangeMinValue = Constant.MINIMUM_THRESHOLD;
            rangeMaxValue = Constant.MAXIMUM_THRESHOLD;
            
            showProgress(pmValues);
        }

        /// <summary>
        /// Method to display progress bar
        /// </summary>
        private void showProgress(PowerMeterValues pmValues)
        {
            string powerValueToDisplay = string.Empty;

            int height = this.Height;
            int maxlocation = 0;
            
            // TryParse uses the current culture. Texts it rejects, such as the infinity texts or
            // Constant.UNKNOWN_VALUE, are kept in powerValueToDisplay, and powerValue becomes 0. A
            // null or empty PowerValue also fails to parse but leaves powerValueToDisplay empty,
            // so it is drawn as a numeric 0.
            if (!double.TryParse(pmValues.PowerValue, out this.powerValue))
            {
                powerValueToDisplay = pmValues.PowerValue;
            }

            this.powerResultStatus = pmValues.PowerResultStatus;
            // Shifts the scale so it starts at 0: with the fixed range the offset is 99.99 and the
            // range becomes 0 to 129.99.
            double offset = -1 * this.rangeMinValue;
      
            this.rangeMinValue += offset;
            this.rangeMaxValue += offset;
            this.thresholdMinValue += offset;
            this.thresholdMaxValue += offset;

            if (string.IsNullOrEmpty(powerValueToDisplay))
            {
                this.powerValue += offset;
            }

            // Pixel position is shifted value × Width / range width, truncated. With Width 231 and
            // thresholds of -40 and 0, the minimum edge falls at (int)(59.99 × 231 / 129.99) = 106
            // and the maximum edge at 177.
            int minlocation = (int)(this.thresholdMinValue * this.Width / (this.rangeMaxValue - this.rangeMinValue));
            int maxlocation1 = (int)(this.thresholdMaxValue * this.Width / (this.rangeMaxValue - this.rangeMinValue));
            
            if (string.IsNullOrEmpty(powerValueToDisplay))
            {
                // A power of -20 gives a bar of (int)(79.99 × 231 / 129.99) = 142 pixels.
                maxlocation = (int)(this.powerValue * this.Width / (this.rangeMaxValue - this.rangeMinValue));
            }

            // The minimum zone runs from the left edge to the minimum threshold. When hidden, it
            // keeps its last size.
            if (pmValues.IsMinimumThresholdApplicable)
            {
                this.lblMinPower.Location = new System.Drawing.Point(0, 0);
                this.lblMinPower.Size = new System.Drawing.Size(minlocation, height);
                this.lblMinPower.BackColor = System.Drawing.Color.FromArgb(237, 205, 203);
                this.lblMinPower.Visible = true;
            }
            else
            {
                this.lblMinPower.Visible = false;
            }

            // The maximum zone runs from the maximum threshold to the right edge.
            if (pmValues.IsMaximumThresholdApplicable)
            {
                this.lblMaxPower.Location = new System.Drawing.Point(maxlocation1, 0);
                this.lblMaxPower.Size = new System.Drawing.Size(this.Width - maxlocation1, height);
                this.lblMaxPower.BackColor = System.Drawing.Color.FromArgb(237, 205, 203);
                this.lblMaxPower.Visible = true;
            }
            else
            {
                this.lblMaxPower.Visible = false;
            }

            // The local height hides the constant of the same name and is the control's current
            // height. At 34, the power label sits at y 5 and is 21 high, so the shaded zones show
            // above and below it.
            this.lblPower.Location = new System.Drawing.Point(0, (int)(height * 2.5/16.0));
            //We make the label a little smaller, so it doesn't overlap the Progress Bars
            if (string.IsNullOrEmpty(powerValueToDisplay))
            {
                this.lblPower.Size = new System.Drawing.Size(maxlocation, (height)*5/8);
            }
            else if (powerValueToDisplay == powerMeterNegativeInfinity || powerValueToDisplay == Constant.UNKNOWN_VALUE)
            {
                // The low infinity text and the unknown text give an empty bar, and the high
                // infinity text a full one; any other unparsed text keeps the previous size.
                this.lblPower.Width = 0;
            }
            else if (powerValueToDisplay == powerMeterPositiveInfinity)
            {
                this.lblPower.Width = this.Width;
            }
            // Status values not listed here keep the colour and visibility from the previous
            // update.
            switch (this.PowerResultStatus)
            {
                case MeasureState.Fail:
                    {
                        this.lblPower.BackColor = PowerMeterContants.BACK_FAIL_COLOR;
                        this.lblPower.Visible = true;
                    }
                    break;
                case MeasureState.Success:
                    {
                        this.lblPower.BackColor = PowerMeterContants.BACK_PASS_COLOR;
                        this.lblPower.Visible = true;
                    }
                    break;
                case MeasureState.NoResult:
                    {
                        // We don't display anything on the LabelStatus.
                        this.lblPower.Visible = false;
                        break;
                    }
            }

            // Refresh repaints at once; the z-order then keeps the power label in front of the
            // shaded zones where they overlap.
            this.lblMinPower.Refresh();
            this.lblMaxPower.Refresh();
            this.lblPower.Refresh();

            this.lblMinPower.SendToBack();
            this.lblMaxPower.SendToBack();
            this.lblPower.BringToFront();
        }

        #endregion PrivateMethods
        #region Protected Methods

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                
            }

            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Initializes the component
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ResumeLayout(false);

        }

        #endregion Private Methods
       

    }
}
