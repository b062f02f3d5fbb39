using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// This Meter Bar control let users set the following parameters:
    /// Orientation, Border Color, Background Colors (over or under threshold), Dark gradient and light gradient Colors (over or under threshold).
    /// But it also lets users set these other parameters: Current Value, Dimensions, Show Arrow, Reference Borders, Rounding Methodology,
    /// Step Size and Step Separator Size, Maximum Value, Minimum Value and Threshold Value.
    /// </summary>
    public class MeterBar : UserControl
    {
        private const int ArrowSize = 10;
        private const int BorderSize = 1;

        #region Designer Created Code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(2, ArrowSize);
            this.Name = "Meter";
            this.Resize += new System.EventHandler(this.MeterBar_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        #region Public Properties

        [DefaultValue(typeof(RoundingMethod), "Round")]
        [Description("Sets the Meter Level Rounding Method.")]
        [Category("Customization")]
        [Browsable(true)]
        public RoundingMethod RoundingMethodToUse
        {
            get { return m_roundingMethod; }
            set { m_roundingMethod = value; }
        }

        [DefaultValue(Orientation.Vertical)]
        [Description("Sets the Meter Orientation.")]
        [Category("Customization")]
        [Browsable(true)]
        public Orientation Orientation
        {
            get { return m_orientation; }

            set
            {
                m_orientation = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(true)]
        [Description("Sets the status of the threshold.")]
        [Category("Customization")]
        [Browsable(true)]
        public bool ThresholdEnabled
        {
            get { return m_thresholdEnabled; }

            set
            {
                m_thresholdEnabled = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "Black")]
        [Description("Sets the background and border Color.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color BorderColor
        {
            get { return m_borderColor; }

            set
            {
                m_borderColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "64, 0, 0")]
        [Description("Sets the background meter color for values over threshold.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color BackgroundOverThresholdColor
        {
            get { return m_backgroundOverThresholdColor; }

            set
            {
                m_backgroundOverThresholdColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "0, 64, 0")]
        [Description("Sets the background meter color for values under threshold.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color BackgroundUnderThresholdColor
        {
            get { return m_backgroundUnderThresholdColor; }

            set
            {
                m_backgroundUnderThresholdColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "25, 48, 96")]
        [Description("Sets the background meter color when threshold is disabled.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color BackgroundDisabledThresholdColor
        {
            get { return m_backgroundDisabledThresholdColor; }

            set
            {
                m_backgroundDisabledThresholdColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "Firebrick")]
        [Description("Sets the darker color of the gradient for values over threshold.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color DarkOverThresholdColor
        {
            get { return m_darkOverThresholdColor; }

            set
            {
                m_darkOverThresholdColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "OrangeRed")]
        [Description("Sets the lighter color of the gradient for values over threshold.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color LightOverThresholdColor
        {
            get { return m_lightOverThresholdColor; }

            set
            {
                m_lightOverThresholdColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "75, 99, 194")]
        [Description("Sets the darker color of the gradient when threshold is disabled.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color DarkDisabledThresholdColor
        {
            get { return m_darkDisabledThresholdColor; }

            set
            {
                m_darkDisabledThresholdColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "139, 195, 242")]
        [Description("Sets the lighter color of the gradient when threshold is disabled.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color LightDisabledThresholdColor
        {
            get { return m_lightDisabledThresholdColor; }

            set
            {
                m_lightDisabledThresholdColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "Chartreuse")]
        [Description("Sets the darker color of the gradient for values under threshold.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color DarkUnderThresholdColor
        {
            get { return m_darkUnderThresholdColor; }

            set
            {
                m_darkUnderThresholdColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(typeof(Color), "GreenYellow")]
        [Description("Sets the lighter color of the gradient for values under threshold.")]
        [Category("Colors")]
        [Browsable(true)]
        public Color LightUnderThresholdColor
        {
            get { return m_lightUnderThresholdColor; }

            set
            {
                m_lightUnderThresholdColor = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(true)]
        [Description("If true, an arrow pointing at the current value level will be visible.")]
        [Category("Customization")]
        [Browsable(true)]
        public bool ShowArrow
        {
            get { return m_showArrow; }

            set
            {
                m_showArrow = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(false)]
        [Description("If ShowArrow is true, this will decide if the arrow will be at the default location or at the opposite side.\nIf Orientation is set to Vertical, the default location is on the left, if Horizontal then it is on the top.")]
        [Category("Customization")]
        [Browsable(true)]
        public bool OppositeArrowLocation
        {
            get { return m_oppositeArrowLocation; }

            set
            {
                m_oppositeArrowLocation = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(0)]
        [Description("Sets the Minimum value acceptable.")]
        [Category("Customization")]
        [Browsable(true)]
        public double MinimumValue
        {
            get { return m_minValue; }

            set
            {
                m_minValue = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(100)]
        [Description("Sets the Maximum value acceptable.")]
        [Category("Customization")]
        [Browsable(true)]
        public double MaximumValue
        {
            get { return m_maxValue; }

            set
            {
                m_maxValue = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(70)]
        [Description("Sets the Threshold value, which defines the line between the two meter colors.\nOnly when the current value is OVER the threshold will the meter level enter the over threshold region.\nIf you wish to disable the Threshold, simply set it equal to the Maximum value.")]
        [Category("Customization")]
        [Browsable(true)]
        public double ThresholdValue
        {
            get
            {
                // While the threshold is disabled this reads as 0, whatever threshold is stored.
                // The paint code then treats every step as being above the threshold, and the
                // Get*Color helpers supply the disabled colours.
                if (ThresholdEnabled == false)
                    return 0;

                return m_threshold;
            }

            set
            {
                m_threshold = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(2)]
        [Description("Sets the size, in pixels, of the two border reference meters.\nSetting this value to 0 disables the side meters.")]
        [Category("Customization")]
        [Browsable(true)]
        public int SideMeterSize
        {
            get { return m_sideMeterSize; }

            set
            {
                m_sideMeterSize = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(80)]
        [Description("Sets the meter level.")]
        [Category("Customization")]
        [Browsable(true)]
        public double CurrentValue
        {
            get { return m_currentValue; }

            set
            {
                // The value is clamped to the current bounds. Changing the bounds later clamps it
                // again in VerifyAndAdjustCustomParameters.
                if (value > MaximumValue)
                    m_currentValue = MaximumValue;
                else if (value < MinimumValue)
                    m_currentValue = MinimumValue;
                else
                    m_currentValue = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(6)]
        [Description("Sets the size, in pixels, of the minimum increment possible of the meter level.")]
        [Category("Customization")]
        [Browsable(true)]
        public int StepSize
        {
            get { return m_stepSize; }

            set
            {
                m_stepSize = value;
                VerifyAndAdjustAllParameters();
            }
        }

        [DefaultValue(1)]
        [Description("Sets the size, in pixels, of the separation between meter steps.\nSetting this value to 0 will remove the gap between steps.")]
        [Category("Customization")]
        [Browsable(true)]
        public int StepSeparatorSize
        {
            get { return m_stepSeparatorSize; }

            set
            {
                m_stepSeparatorSize = value;
                VerifyAndAdjustAllParameters();
            }
        }

        #endregion
        #region Private Member Variables

        private RoundingMethod m_roundingMethod = RoundingMethod.Round;
        private Orientation m_orientation = Orientation.Vertical;
        private bool m_thresholdEnabled = true;
        private Color m_borderColor = Color.Black;
        private Color m_backgroundOverThresholdColor = Color.FromArgb(64, 0, 0);
        private Color m_backgroundUnderThresholdColor = Color.FromArgb(0, 64, 0);
        private Color m_backgroundDisabledThresholdColor = Color.FromArgb(25, 48, 96);
        private Color m_darkOverThresholdColor = Color.Firebrick;
        private Color m_lightOverThresholdColor = Color.OrangeRed;
        private Color m_darkUnderThresholdColor = Color.Chartreuse;
        private Color m_lightUnderThresholdColor = Color.GreenYellow;
        private Color m_darkDisabledThresholdColor = Color.FromArgb(75, 99, 194);
        private Color m_lightDisabledThresholdColor = Color.FromArgb(139, 195, 242);
        private bool m_showArrow = true;
        private bool m_oppositeArrowLocation = false;
        private double m_minValue = 0;
        private double m_maxValue = 100;
        private double m_currentValue = 80;
        private double m_threshold = 70;
        private int m_stepSize = 6;
        private int m_stepSeparatorSize = 1;
        private int m_sideMeterSize = 2;

        #endregion
        #region Constructor

        /// <summary>
        /// This Meter Bar is built this way to make it more like a Progress Bar, but with several enhancements,
        /// like being able to set the current value level and make it an animated progress bar.
        /// It also has an arrow that can also display the current value.
        /// Side reference borders are included to give a better sense of orientation.
        /// 
        /// Dark and light gradient colors can be configured, as well as the main background color.
        /// There are two sets of background colors: Under and Over threshold.
        /// The user needs to specify a Threshold value, and the background will change color from dark red to green
        /// when the current value passes the Threshold mark. If you do not want to configure threshold, simply set
        /// Threshold the same as Maximum value.
        /// 
        /// It will also ensure the integrity of the parameters it receives, and change them accordingly.
        /// For instance: the Maximum Value cannot be less than the Minimum Value, plus many others.
        /// Ideally, you should set the dimensions of the control in the Designer, and then you can set the parameters.
        /// </summary>
        public MeterBar()
        {
            InitializeComponent();
            // Double buffering with user painting avoids flicker when CurrentValue is updated
            // often. AllPaintingInWmPaint skips the separate background erase.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        #endregion
        #region Private Helper Methods

        /// <summary>
        /// Helper method to determine what background color to use
        /// </summary>
        /// <returns></returns>
        private Color GetBackgroundOverThresholdColor()
        {
            if (ThresholdEnabled)
                return m_backgroundOverThresholdColor;
            
            return m_backgroundDisabledThresholdColor;
        }

        /// <summary>
        /// Helper method to determine what background color to use
        /// </summary>
        /// <returns></returns>
        private Color GetBackgroundUnderThresholdColor()
        {
            if (ThresholdEnabled)
                return m_backgroundUnderThresholdColor;

            return m_backgroundDisabledThresholdColor;
        }

        /// <summary>
        /// Helper method to determine what color to use
        /// </summary>
        /// <returns></returns>
        private Color GetDarkOverThresholdColor()
        {
            if (ThresholdEnabled)
                return m_darkOverThresholdColor;

            return m_darkDisabledThresholdColor;
        }

        /// <summary>
        /// Helper method to determine what color to use
        /// </summary>
        /// <returns></returns>
        private Color GetLightOverThresholdColor()
        {
            if (ThresholdEnabled)
                return m_lightOverThresholdColor;

            return m_lightDisabledThresholdColor;
        }

        /// <summary>
        /// Helper method to determine what color to use
        /// </summary>
        /// <returns></returns>
        private Color GetDarkUnderThresholdColor()
        {
            if (ThresholdEnabled)
                return m_darkUnderThresholdColor;

            return m_darkDisabledThresholdColor;
        }

        /// <summary>
        /// Helper method to determine what color to use
        /// </summary>
        /// <returns></returns>
        private Color GetLightUnderThresholdColor()
        {
            if (ThresholdEnabled)
                return m_lightUnderThresholdColor;

            return m_lightDisabledThresholdColor;
        }

        /// <summary>
        /// This is a helper method that adjusts, if necessary, the height and width of the control to accommodate all the appropriated
        /// configurations, and it also adjusts the step size and separator size to procure a more visually consistent control.
        /// In this method we don't have to worry about the other properties as their valid values depend on the main final Height and Width
        /// of the control.
        /// </summary>
        private void VerifyAndAdjustHeightAndWidth()
        {
            Int32 iNewSize = (m_orientation == Orientation.Vertical) ? Height : Width;

            // The step is shrunk until it fits the meter's long side less 20 pixels of padding (10
            // for the arrow at each end). The step size is reduced first, down to one more than
            // the separator; then the separator is reduced to 0; and only after that is the
            // control grown to two steps plus padding. The loop ends because each pass either
            // shrinks a value or grows iNewSize.
            while (StepSize > iNewSize - 20)
            {
                if (StepSize > StepSeparatorSize + 1)
                    StepSize--;
                else if (StepSeparatorSize > 0)
                    StepSeparatorSize--;
                else
                    iNewSize = StepSize * 2 + 20;
            }

            // This is the main size changer, it changes the height or width of the control depending on the orientation.
            if (m_orientation == Orientation.Vertical)
            {
                if (Height != iNewSize)
                    Height = iNewSize;
            }
            else
            {
                if (Width != iNewSize)
                    Width = iNewSize;
            }

            // The width is changed to have some padding for when the arrow extends and also to accommodate
            // the reference borders at the same time.
            iNewSize = (m_orientation == Orientation.Vertical) ? Width : Height;
            if (SideMeterSize > 0)
            {
                // Cross-axis minimum: two side meters plus the arrow plus 7 pixels of border and
                // padding. Example: SideMeterSize 2 with an arrow gives 2*2 + 10 + 7 = 21 pixels.
                if (ShowArrow && iNewSize < SideMeterSize*2 + ArrowSize + 7)
                    iNewSize = SideMeterSize*2 + ArrowSize + 7;
                else if (iNewSize < SideMeterSize*2 + 7)
                    iNewSize = SideMeterSize*2 + 7;
            }
            else
            {
                // With no side meters, the floor is 15 pixels with the arrow and 5 pixels without
                // it.
                if (ShowArrow && iNewSize < 15)
                    iNewSize = 15;
                else if (iNewSize < 5)
                    iNewSize = 5;
            }

            if (m_orientation == Orientation.Vertical)
            {
                if (Width != iNewSize)
                    Width = iNewSize;
            }
            else
            {
                if (Height != iNewSize)
                    Height = iNewSize;
            }

            // Any other custom parameters that need to be adjusted for validity are handled here.
            VerifyAndAdjustCustomParameters();
        }

        /// <summary>
        /// This method calls all the sub-methods needed to adjust the accessed parameters.
        /// It calls the correct sub-methods for the current orientation, and invalidates
        /// the control so that it is properly redrawn at the end.
        /// </summary>
        private void VerifyAndAdjustAllParameters()
        {
            // The values are clamped before the size is adjusted, because the size check reads
            // StepSize and StepSeparatorSize, and those must already be non-negative and ordered.
            VerifyAndAdjustCustomParameters();

            // The property setters this method assigns call back into
            // VerifyAndAdjustAllParameters. Recursion stops because each corrected value already
            // passes the checks on the next pass.
            VerifyAndAdjustHeightAndWidth();

            // Every property setter ends here, so any change repaints the control.
            Invalidate();
        }

        /// <summary>
        /// This method will verify the validity of all the custom parameters (not the orientation, step size nor the height/width).
        /// If it detects one is invalid, it will automatically calculate a valid value and replace it.
        /// </summary>
        private void VerifyAndAdjustCustomParameters()
        {
            // The Maximum value cannot be equal or less than the Minimum Value.
            if (MaximumValue <= MinimumValue)
                MaximumValue = MinimumValue + 1;

            // The Threshold should fall between the Minimum and Maximum.
            if (m_threshold < MinimumValue)
                ThresholdValue = MinimumValue;
            else if (m_threshold > MaximumValue)
                ThresholdValue = MaximumValue;

            // The Current Value should fall between the Minimum and Maximum.
            if (m_currentValue < MinimumValue)
                m_currentValue = MinimumValue;
            else if (m_currentValue > MaximumValue)
                m_currentValue = MaximumValue;

            // The Step Separator Size should not be less than zero.
            if (StepSeparatorSize < 0)
                StepSeparatorSize = 0;

            // The Step Size should not be less than 1 + the Step Separator Size.
            if (StepSize < 1 + StepSeparatorSize)
                StepSize = 1 + StepSeparatorSize;
            else
            {
                // The Step Size should not be bigger than half of the control - (10 + 5 + 5).
                if (Orientation == Orientation.Vertical)
                {
                    // The check uses half of the long side less padding, so at least two steps
                    // fit. It sets the size only to StepSize + 20; the resize handler then goes
                    // through VerifyAndAdjustHeightAndWidth again.
                    if (StepSize > (Height - 20)/2)
                        Height = StepSize + 20;
                }
                else
                {
                    if (StepSize > (Width - 20)/2)
                        Width = StepSize + 20;
                }
            }
        }

        /// <summary>
        /// Resize Event Handler
        /// 
        /// This method is only here in case the control is resized through the Designer in the Visual Studio IDE.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeterBar_Resize(Object sender, EventArgs e)
        {
            // Resizing keeps the step sizes valid for the new dimensions. That method can set
            // Width or Height, which raises this event again until the size is stable.
            VerifyAndAdjustHeightAndWidth();
        }

        /// <summary>
        /// This helper method will convert double to Int32 according to the RoundingMethodToUse.
        /// </summary>
        /// <param name="value"></param>
        private double Round(double value)
        {
            if (m_roundingMethod == RoundingMethod.Round)
                value = Math.Round(value);
            else if (m_roundingMethod == RoundingMethod.Ceiling)
                value = Math.Ceiling(value);
            else
                value = Math.Floor(value);

            return value;
        }

        #endregion

        #region Public Enum Declarations
        /// <summary>
        /// This enum simply lists the available Rounding Methods.
        /// </summary>
        public enum RoundingMethod
        {
            /// <summary>
            /// Use Floor when you want the progress to be a little more conservative, and to make sure it does not enter into the
            /// over threshold colors unless it is really meant to.
            /// For instance, if the Threshold is at 90% and Current Value is 90.8%, the progress bar will not enter into the over
            /// threshold colors, where as other rounding methods would.
            /// </summary>
            Floor,
            /// <summary>
            /// Use Ceiling when you want the progress bar to be visually more prominent, at the slightly inaccurate cost
            /// of closer to the Maximum it would have a tendency to be fuller than Current Value. If the current value is 99.1%
            /// the progress bar will be full at the 99~100% mark instead of being just 1 step short at the 95~99% mark. And Ceiling
            /// makes sure that anything over the Threshold will enter into the over threshold colors.
            /// </summary>
            Ceiling,
            /// <summary>
            /// Use Round when you need the meter progress to be as accurate as possible.
            /// But if for some reason the Current Value is only slightly over the Threshold and the bar is not turned to
            /// the over threshold colors, it is better to use Ceiling.
            /// </summary>
            Round
        }

        #endregion

        #region Protected Base Class Overriden Method

        protected sealed override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The smoothing mode is saved and restored because the paint methods switch it between
            // HighQuality and None.
            SmoothingMode lastSmoothingMode = g.SmoothingMode;

            if (Orientation == Orientation.Vertical)
                PaintVerticalMeter(g);
            else
                PaintHorizontalMeter(g);

            g.SmoothingMode = lastSmoothingMode;
        }

        #endregion

        #region Private Paint Methods

        /// <summary>
        /// This method will draw a vertical version of the meter bar.
        /// </summary>
        private void PaintVerticalMeter(Graphics g)
        {
            Double maxVsMinTotal = MaximumValue - MinimumValue;
            Rectangle meter = ClientRectangle;
            Rectangle backStep;

            // The default arrow sits on the left, so the meter is moved right by the arrow's
            // width.
            if (ShowArrow && !OppositeArrowLocation)
                meter.X = meter.X + ArrowSize - 1; // This is a padding to make room for the arrow and the reference meters.

            if (ShowArrow)
                meter.Width = meter.Width - ArrowSize; // This sets the width of the meter (without any borders).

            // ArrowSize of padding is kept at the top and bottom so the arrow tip has room at the
            // extreme values.
            meter.Y = meter.Y + ArrowSize - 1; // These two lines are padding for the height at the end and top of the control.
            meter.Height = meter.Height - (ArrowSize*2);

            // This makes sure there is no space left unused at the bottom of the meter.
            meter.Height = meter.Height - (meter.Height%StepSize - (BorderSize + BorderSize) - BorderSize);
            
            // This makes sure the top border is also shown.
            meter.Height = meter.Height - (StepSeparatorSize - BorderSize);
            
            // We make this one pixel for the border.
            meter.Width = meter.Width - BorderSize;

            // Creating a few static brushes now: Border/Background(over and under).
            Brush borderBrush = new SolidBrush(m_borderColor); // Border Color
            Brush backgroundUnderThreshold = new SolidBrush(GetBackgroundUnderThresholdColor()); // Background Color - With threshold or not
            Brush backgroundOverThreshold = new SolidBrush(GetBackgroundOverThresholdColor()); // Background Color - With threshold or not

            // This step is to draw both the border and the background at the same time.
            g.SmoothingMode = SmoothingMode.HighQuality;
            // A single fill paints the border. The steps painted afterwards cover the inside and
            // leave a border-coloured frame and gaps.
            g.FillRectangle(borderBrush, meter);
            g.SmoothingMode = SmoothingMode.None;

            // So no need to draw this part because it will covered by the border later. But it is important to include it for proper size calculations.
            meter.X = meter.X + BorderSize;

            // This is another border size calculations.
            meter.Y = meter.Y + BorderSize;
            meter.Height = meter.Height - (BorderSize*2);
            meter.Height = meter.Height + StepSeparatorSize; // Add the amount of padding at the top from the last step.
            meter.Width = meter.Width - BorderSize; // This is the width of the background minus the border

            // We need to draw the top step of the background first.
            // The size will vary to show the appropriate reference borders.
            if (SideMeterSize > 0)
                backStep = new Rectangle(meter.X + SideMeterSize + BorderSize + 1, meter.Y + meter.Height - StepSize - BorderSize,
                    meter.Width - (SideMeterSize + BorderSize + 1) * 2, StepSize - StepSeparatorSize);
            else
                backStep = new Rectangle(meter.X + SideMeterSize + BorderSize, meter.Y + meter.Height - StepSize - BorderSize,
                    meter.Width - (BorderSize + BorderSize), StepSize - StepSeparatorSize);
            Rectangle backStepOriginal = backStep;

            // Starts true; it is cleared when any under-threshold background step is drawn, and
            // set again when the fill reaches the over-threshold steps. It picks the arrow colour.
            bool bCurrentWithThreshold = true; // If it becomes false we need to draw the meter under the threshold.
            
            // Y axis is inverted, so to start from the bottom you start from the highest to the lowest.
            Int32 iStep = meter.Y; // This line makes sure we do not go past the top border.
            
            // Here we calculate the amount of step blocks in a line,
            // then we multiply this to the percentage to see how many should be drawn in the over threshold colors.
            // iAfterThreshold is the separation line between the two background colors,
            // it is calculated by subctracting the minimum from the threshold value.
            Int32 iTotal = (Int32) Math.Ceiling((backStep.Y - iStep)*1D/StepSize);
            // Threshold row count, scaled like the fill. Example: range 0..100, threshold 70,
            // iTotal 20 gives 70*20/100 = 14 steps in the under-threshold background.
            Int32 iAfterThreshold = (Int32) Round((ThresholdValue - MinimumValue)*iTotal/maxVsMinTotal);
            // A threshold strictly inside the range always gets at least one step of each
            // background colour, so it stays visible even when rounding lands on 0 or iTotal.
            if (iAfterThreshold == 0 && ThresholdValue > MinimumValue)
                iAfterThreshold++; // This is to make sure that the threshold is always visible.
            else if (iAfterThreshold == iTotal && ThresholdValue < MaximumValue)
                iAfterThreshold--; // This is to make sure that the threshold is always visible.

            // iCurrentStep is the meter current level displayed (at maximum) and therefore what the arrow points to.
            // The Arrow Color might depend on this step value, and what background level this step falls in.
            Int32 iCurrentStep = (Int32) Round((CurrentValue - MinimumValue)*iTotal/maxVsMinTotal);
            // The fill is pushed past the threshold row when CurrentValue is above the threshold,
            // and held at or below it otherwise, so the fill's colour always agrees with the
            // value's side of the threshold.
            if (CurrentValue > ThresholdValue)
                for (; iCurrentStep <= iAfterThreshold && iCurrentStep < iTotal; iCurrentStep++);
            else
                for (; iCurrentStep > iAfterThreshold && iCurrentStep > 0; iCurrentStep--);

            // iArrowLevel is the fixed line in the control where the meter is set to begin.
            // The arrow should point to this line if CurrentValue is set to MinimumValue (zero by default).
            Int32 iArrowLevel = 0;

            // This first loop is to draw the background meter controls above the current value.
            Int32 iCurrentMeter = 0;
            // Steps are painted bottom to top, so backStep.Y decreases by StepSize on each step.
            while (iCurrentMeter < iTotal)
            {
                iCurrentMeter++;
                if (iCurrentMeter > iAfterThreshold) // If it is in the over threshold background color
                {
                    g.FillRectangle(backgroundOverThreshold, backStep);
                    // iArrowLevel records the pixel row of the threshold boundary, taken from the
                    // first over-threshold step. It sits in the middle of the separator, rounded
                    // up. Example: a separator of 3 gives 3/2 + 3%2 = 2.
                    if (iArrowLevel == 0)
                        if (iCurrentMeter == 1) // If this is the first step check if it is next to the separator
                            iArrowLevel = backStep.Y + backStep.Height; // No padding bellow the step
                        else
                            iArrowLevel = backStep.Y + backStep.Height + (StepSeparatorSize == 0 ?
                                0 : StepSeparatorSize / 2 + StepSeparatorSize % 2); // StepSeparatorSize/2 rounded to the nearest bigger natural number.
                }
                else
                {
                    bCurrentWithThreshold = false; // The If statement is entered at least once here.
                    g.FillRectangle(backgroundUnderThreshold, backStep);
                }
                // Calculate the next step
                backStep.Y = backStep.Y - StepSize;
            }
            // In case iCurrentStep is greater than iAfterThreshold then iArrowLevel = backStep.Y + backStep.Height + StepSeparatorSize which is outside the For loop.
            if (iArrowLevel == 0)
                iArrowLevel = backStep.Y + backStep.Height + StepSeparatorSize; // No padding bellow the step at all.

            // Creating a few minor static brushes now: Dark and Light Gradients (Over and Under the threshold).
            Brush dark2LightUpBrush = new LinearGradientBrush(
                new Point(0, 0), new Point(0, iArrowLevel), // Point at the top and the arrow level point at the bottom.
                GetDarkOverThresholdColor(), GetLightOverThresholdColor()); // Dark at the top because we draw the background first, it is like a box upside down.
            Brush light2DarkUpBrush = new LinearGradientBrush(
                new Point(0, 0), new Point(0, meter.Y + meter.Height + 4), // Point at the top and the bottom border point at the bottom.
                GetLightUnderThresholdColor(), GetDarkUnderThresholdColor()); // Dark at the bottom because we draw the background first, it is like a box upside down.

            // Now we draw the steps of the meter control.
            // Each step needs its own gradient so we need a smaller gradient to place inside the step.
            Rectangle gradientRectangle = backStepOriginal;
            // The gradient rectangle is widened by one pixel on each side so the step's edge
            // pixels fall inside the gradient range.
            gradientRectangle.Height++;
            gradientRectangle.Width++;
            gradientRectangle.X--;
            Brush horizontalOverGradient = new LinearGradientBrush(gradientRectangle,
                GetLightOverThresholdColor(), GetDarkOverThresholdColor(), LinearGradientMode.Horizontal);
            Brush horizontalUnderGradient = new LinearGradientBrush(gradientRectangle,
                GetLightUnderThresholdColor(), GetDarkUnderThresholdColor(), LinearGradientMode.Horizontal);
            backStep = backStepOriginal;
            // Only the first iCurrentStep steps get the gradient fill. The rest keep the
            // background colour painted above.
            for (iCurrentMeter = 0; iCurrentMeter < iCurrentStep; iCurrentMeter++)
            {
                if (iCurrentMeter >= iAfterThreshold)
                {
                    // We only need to change the bool once, but it is easier to do it every time, and without a IF statement.
                    bCurrentWithThreshold = true;
                    g.FillRectangle(horizontalOverGradient, backStep);
                }
                else
                    g.FillRectangle(horizontalUnderGradient, backStep);
                // Calculate the next step up.
                backStep.Y = backStep.Y - StepSize;
            }
            // Since Y axis is inverted, we need to add the Step Size but subtract the separator size to set the end of our meter, yes we started drawing from the target we want to show.
            if (backStep.Y == backStepOriginal.Y)
                iCurrentStep = backStep.Y + StepSize - StepSeparatorSize - 1; // No padding 
            else
                iCurrentStep = backStep.Y + StepSize;
            
            // Just in case the width has been changed (e.g. Orientation was shifted between calls to the onPaint event).
            Int32 originalWidth = meter.Width;
            
            // We only need to draw the reference meters if iSideMeterSize is greater than zero
            meter.Width = SideMeterSize + 1;
            g.FillRectangle(dark2LightUpBrush, meter.X + 1, meter.Y + 1, meter.Width - 1, iArrowLevel - meter.Y); // draw top reference side meter
            // The lower segment is drawn only when the threshold row lies above the bottom of the
            // meter.
            if (iArrowLevel < meter.Y + meter.Height - StepSeparatorSize) // if we want the meter to be uniform/full
                g.FillRectangle(light2DarkUpBrush, meter.X + 1, iArrowLevel, meter.Width - 1, meter.Y + meter.Height - iArrowLevel - StepSeparatorSize - 1); // draw botom reference side meter

            // Now we draw the arrow, if ShowArrow is true
            if (ShowArrow)
            {
                // The border polygon is drawn first and is one pixel larger than the core polygon,
                // which leaves a one-pixel outline.
                Point[] arrowCorePoints, arrowBorderPoints; // To control the border and the inside we need to have it in two sets of points, one smaller than the other.
                // On the opposite side, the arrow starts at the right edge of the meter
                // (originalWidth) and points left.
                if (OppositeArrowLocation) // If OppositeArrowLocation is true use the opposite location we move the width of the control to start drawing on the other side
                {
                    arrowCorePoints = new[]
                               {
                                   new Point(meter.X + originalWidth + ArrowSize - 1, iCurrentStep - 4),
                                   new Point(meter.X + originalWidth + ArrowSize - 1, iCurrentStep + 4),
                                   new Point(meter.X + originalWidth + 1, iCurrentStep) // the arrow tip is drawn two lines before to ensure it not covered by the border during the drawing process
                               };
                    arrowBorderPoints = new[]
                                {
                                    new Point(meter.X + originalWidth + ArrowSize, iCurrentStep - 4),
                                    new Point(meter.X + originalWidth + ArrowSize - 1 - 2, iCurrentStep - 4),
                                    new Point(meter.X + originalWidth - 1, iCurrentStep),
                                    new Point(meter.X + originalWidth + ArrowSize - 1 - 1, iCurrentStep + 5),
                                    new Point(meter.X + originalWidth + ArrowSize, iCurrentStep + 5)
                                };
                }
                else // otherwise use the default location
                {
                    arrowCorePoints = new[]
                               {
                                   new Point(meter.X - ArrowSize + 1, iCurrentStep - 4),
                                   new Point(meter.X - ArrowSize + 1, iCurrentStep + 4),
                                   new Point(meter.X - 1, iCurrentStep) // the arrow tip is drawn two lines before to ensure it not covered by the border during the drawing process
                               };
                    arrowBorderPoints = new[]
                                {
                                    new Point(meter.X - ArrowSize, iCurrentStep - 4),
                                    new Point(meter.X - ArrowSize + 1 + 2, iCurrentStep - 4),
                                    new Point(meter.X, iCurrentStep),
                                    new Point(meter.X - ArrowSize + 1, iCurrentStep + 5),
                                    new Point(meter.X - ArrowSize, iCurrentStep + 5)
                                };
                }

                g.SmoothingMode = SmoothingMode.HighQuality; // Here we use anti-aliasing for the borders.
                g.FillPolygon(borderBrush, arrowBorderPoints); // draw the border
                if (bCurrentWithThreshold) // if CurrentValue is currently over the threshold
                    using (Brush arrowBrush = new SolidBrush(GetLightOverThresholdColor())) g.FillPolygon(arrowBrush, arrowCorePoints); // draw the central polygon
                else // if it is under
                    using (Brush arrowBrush = new SolidBrush(GetLightUnderThresholdColor())) g.FillPolygon(arrowBrush, arrowCorePoints); // draw the central polygon
                g.SmoothingMode = SmoothingMode.None;
            }

            // Previously we set the width to be just enough for the reference borders, now we reduce it by that much as well.
            // Set the meter Width to be the reference borders width plus padding.
            meter.X = meter.X + originalWidth - SideMeterSize - 2;
            g.FillRectangle(dark2LightUpBrush, meter.X + 1, meter.Y + 1, meter.Width - 1, iArrowLevel - meter.Y);
            if (iArrowLevel < meter.Y + meter.Height - StepSeparatorSize)
                g.FillRectangle(light2DarkUpBrush, meter.X + 1, iArrowLevel, meter.Width - 1, meter.Y + meter.Height - iArrowLevel - StepSeparatorSize - 1);

            borderBrush.Dispose();
            backgroundUnderThreshold.Dispose();
            backgroundOverThreshold.Dispose();
            dark2LightUpBrush.Dispose();
            light2DarkUpBrush.Dispose();
            horizontalOverGradient.Dispose();
            horizontalUnderGradient.Dispose();
        }

        /// <summary>
        /// This method will draw a horizontal version of the meter bar.
        /// 
        /// The following is correct for the PaintVerticalMeter
        /// and it make sense because of the X(right) and Y(down) axis, but it is NOT correct for this method.
        /// Graphics Usage:
        /// this.Left and this.Top refer to the top left corner of the control/window itself.
        /// this.Right and this.Bottom refer to the real bottom right corner, but beyond the boundaries of the control/window.
        /// this.ClientRectangle refers to the rectangle that is the inside of the control/window, without borders.
        /// 
        /// e.g.:
        /// Graphics g = e.Graphics;
        /// SolidBrush blue = new SolidBrush(Color.BLUE);
        /// g.FillRectangle(blue, Left, Top, Right-Left-1, Bottom-Top-1);
        /// The above code will fill the whole control in blue.
        /// 
        /// The below code will make a 10px blue border inside the control.
        /// 
        /// Graphics g = e.Graphics;
        /// SolidBrush blue = new SolidBrush(Color.BLUE);
        /// g.FillRectangle(blue, Left, Top, Right-Left-1, Bottom-Top-1); // fill the control in blue, including the borders.
        /// Rectangle inner = ClientRectangle;
        /// inner.X = inner.X + 10; // the inner rectangle is moved 10px towards X
        /// inner.Width = inner.Width - 10; // and its width is reduced by 10px
        /// SolidBrush red = new SolidBrush(Color.RED);
        /// g.FillRectangle(blue, inner); // fill the inner section of the control with the red brush.
        /// 
        /// Now, for this method we are using the counter-weird Y axis,
        /// and what I did to try to make it more easy to create the controls was to rightshift (90 degrees clockwise) everything to the left.
        /// I know it is a hack, but it simplified things a lot when I was creating it.
        /// </summary>
        private void PaintHorizontalMeter(Graphics g)
        {
            Double maxVsMinTotal = MaximumValue - MinimumValue;
            Rectangle meter = ClientRectangle;
            Rectangle backStep;

            // The default arrow sits at the top, so the meter is moved down by the arrow's height.
            if (ShowArrow && !OppositeArrowLocation)
                meter.Y = meter.Y + ArrowSize - 1; // This is a padding to make room for the arrow and the reference meters.

            if (ShowArrow)
                meter.Height = meter.Height - ArrowSize; // This sets the height of the meter (without any borders).

            // ArrowSize of padding is kept at both ends so the arrow tip has room at the extreme
            // values.
            meter.X = meter.X + ArrowSize - 1; // These two lines are padding for the width at the beginning and end of the control.
            meter.Width = meter.Width - (ArrowSize*2);

            // This makes sure there is no space left unused at the right of the meter.
            meter.Width = meter.Width - (meter.Width%StepSize - BorderSize - BorderSize - 1 + StepSeparatorSize);

            // This is also to make sure the top border is also shown.
            meter.Height = meter.Height - BorderSize;

            // Creating a few static brushes now: Border/Background(over and under).
            Brush borderBrush = new SolidBrush(m_borderColor); // Border Color
            Brush backgroundUnderThreshold = new SolidBrush(GetBackgroundUnderThresholdColor()); // Background Color - With threshold or not
            Brush backgroundOverThreshold = new SolidBrush(GetBackgroundOverThresholdColor()); // Background Color - With threshold or not

            // This step is to draw both the border and the background at the same time.
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.FillRectangle(borderBrush, meter);
            g.SmoothingMode = SmoothingMode.None;

            // This is another border size calculations.
            meter.Y = meter.Y + BorderSize;
            meter.X = meter.X + BorderSize;
            meter.Width = meter.Width + BorderSize + StepSeparatorSize; // Add the amount of padding at the top from the last step.
            meter.Height = meter.Height - BorderSize; // This is the height of the background minus the border

            // We need to draw the left (right) step of the background first.
            // The size will vary to show the appropriate reference borders.
            if (SideMeterSize > 0)
                backStep = new Rectangle(meter.X + BorderSize, meter.Y + SideMeterSize + BorderSize + 1,
                     StepSize - StepSeparatorSize, meter.Height - 2 * (SideMeterSize + BorderSize + 1));
            else
                backStep = new Rectangle(meter.X + BorderSize, meter.Y + SideMeterSize + BorderSize,
                     StepSize - StepSeparatorSize, meter.Height - (BorderSize + BorderSize));
            Rectangle backStepOriginal = backStep;

            Int32 iArrowLevel = 0; // This will allow us to create the arrows at the right place.

            // Steps narrower than 3 pixels are treated as 3 pixels wide here, which keeps the last
            // step clear of the right border.
            Int32 iLastStep = meter.X + meter.Width - (StepSize < 3 ? 3 : StepSize); // This line makes sure we do not go past the far right border.

            // Here we caclulate what percentage of the steps are to be drawn in the over threshold colors.
            Int32 iTotal = (Int32) Math.Ceiling((iLastStep*1D - backStep.X)/StepSize);
            // Same threshold row split as in the vertical meter, counted from the left.
            Int32 iAfterThreshold = (Int32) Round((ThresholdValue - MinimumValue)*iTotal/maxVsMinTotal);
            // A threshold strictly inside the range always gets at least one step of each
            // background colour.
            if (iAfterThreshold == 0 && ThresholdValue > MinimumValue)
                iAfterThreshold++; // This is to make sure that the threshold is always visible.
            else if (iAfterThreshold == iTotal && ThresholdValue < MaximumValue)
                iAfterThreshold--; // This is to make sure that the threshold is always visible.
            Int32 iCurrentStep = (Int32) Round((CurrentValue - MinimumValue)*iTotal/maxVsMinTotal);
            // The fill is nudged across the threshold row so its colour matches the value's side
            // of the threshold.
            if (CurrentValue > ThresholdValue)
                for (; iCurrentStep <= iAfterThreshold && iCurrentStep < iTotal; iCurrentStep++);
            else
                for (; iCurrentStep > iAfterThreshold && iCurrentStep > 0; iCurrentStep--);

            Int32 iStep = 0;

            // Instead of going from Bottom to Top, we go from Left to Right.
            while (iStep < iTotal)
            {
                iStep++;
                if (iStep > iAfterThreshold)
                {
                    g.FillRectangle(backgroundOverThreshold, backStep); // backStep's Height and Width are inverted
                    // iArrowLevel records the column of the threshold boundary, in the middle of
                    // the preceding separator, rounded up.
                    if (iArrowLevel == 0)
                        if (iStep == 1)
                            iArrowLevel = backStep.X;
                        else
                            iArrowLevel = backStep.X - (StepSeparatorSize == 0 ?
                                0 : StepSeparatorSize/2 + StepSeparatorSize%2);
                }
                else
                    g.FillRectangle(backgroundUnderThreshold, backStep); // backStep's Height and Width are inverted
                backStep.X = backStep.X + StepSize;
            }
            // When no step is over the threshold, the boundary falls at the end of the last step.
            if (iArrowLevel == 0)
                iArrowLevel = backStep.X - StepSeparatorSize;

            // The upper-side gradient runs from the threshold column to the right end, and the
            // lower-side gradient runs from the left border to the threshold column.
            Brush light2DarkHoriBrush = new LinearGradientBrush(
                new Point(meter.X + meter.Width + 4, 0), new Point(iArrowLevel, 0), // Point at the right and at the separator divider (arrow level point) at the left.
                GetDarkOverThresholdColor(), GetLightOverThresholdColor()); // Design interestingly enough now with dark at the right.
            Brush dark2LightHoriBrush = new LinearGradientBrush(
                new Point(iArrowLevel, 0), new Point(meter.X, 0), // Point at the separator divider (arrow level point) at the right and border point at the left.
                GetLightUnderThresholdColor(), GetDarkUnderThresholdColor()); // with the lighter color at the right this time.

            Rectangle gradientRectangle = backStepOriginal;
            // The gradient rectangle is enlarged by one pixel on each side so the step's edge
            // pixels fall inside the gradient range.
            gradientRectangle.Width++;
            gradientRectangle.Height++;
            gradientRectangle.Y--;
            Brush verticalOverGradient = new LinearGradientBrush(gradientRectangle,
                GetLightOverThresholdColor(), GetDarkOverThresholdColor(), LinearGradientMode.Vertical);
            Brush verticalUnderGradient = new LinearGradientBrush(gradientRectangle,
                GetLightUnderThresholdColor(), GetDarkUnderThresholdColor(), LinearGradientMode.Vertical);
            backStep = backStepOriginal;
            for (iStep = 0; iStep < iCurrentStep; iStep++)
            {
                if (iStep >= iAfterThreshold)
                    g.FillRectangle(verticalOverGradient, backStep); // backStep's Height and Width are inverted
                else
                    g.FillRectangle(verticalUnderGradient, backStep); // backStep's Height and Width are inverted
                backStep.X = backStep.X + StepSize;
            }
            // The arrow's X is reused as iCurrentStep. With nothing filled it points at the first
            // step's left edge; otherwise it points at the right edge of the last filled step.
            if (backStep.X == backStepOriginal.X)
                iCurrentStep = backStep.X; // No padding
            else
                iCurrentStep = backStep.X - 1 - StepSeparatorSize;
            
            // Just in case the Height was changed (e.g. Orientation was shifted between calls to the onPaint event).
            Int32 originalHeight = meter.Height;

            // The side meter strip is SideMeterSize tall plus one pixel of gap, at the top inner
            // edge.
            meter.Height = SideMeterSize + 1;
            // We only need to draw the reference meters if iSideMeterSize is greater than zero
            g.FillRectangle(dark2LightHoriBrush, meter.X + 1, meter.Y + 1, iArrowLevel - meter.X - 1, meter.Height - 1);
            g.FillRectangle(light2DarkHoriBrush, iArrowLevel, meter.Y + 1, meter.X + meter.Width - iArrowLevel - 3 - StepSeparatorSize, meter.Height - 1);

            // Now we draw the arrow, if ShowArrow is true
            if (ShowArrow)
            {
                Point[] arrowCorePoints, arrowBorderPoints; // To control the border and the inside we need to have it in two sets of points, one smaller than the other.
                if (OppositeArrowLocation) // If OppositeArrowLocation is true use the opposite location we move the height of the control to start drawing on the other side
                {
                    arrowCorePoints = new[]
                               {
                                   new Point(iCurrentStep - 4, meter.Y + originalHeight + 9),
                                   new Point(iCurrentStep + 4, meter.Y + originalHeight + 9),
                                   new Point(iCurrentStep, meter.Y + originalHeight + 1) // the arrow tip is drawn two lines before to ensure it not covered by the border during the drawing process
                               };
                    arrowBorderPoints = new[]
                                {
                                    new Point(iCurrentStep - 4, meter.Y + originalHeight + ArrowSize),
                                    new Point(iCurrentStep - 4, meter.Y + originalHeight + 7),
                                    new Point(iCurrentStep, meter.Y + originalHeight - 1),
                                    new Point(iCurrentStep + 5, meter.Y + originalHeight + 9 - 1),
                                    new Point(iCurrentStep + 5, meter.Y + originalHeight + ArrowSize)
                                };
                }
                else // otherwise use the default location
                {
                    arrowCorePoints = new[]
                               {
                                   new Point(iCurrentStep - 4, meter.Y - ArrowSize + 1),
                                   new Point(iCurrentStep + 4, meter.Y - ArrowSize + 1),
                                   new Point(iCurrentStep, meter.Y - 1) // the arrow tip is drawn two lines before to ensure it not covered by the border during the drawing process
                               };
                    arrowBorderPoints = new[]
                                {
                                    new Point(iCurrentStep - 4, meter.Y - ArrowSize),
                                    new Point(iCurrentStep - 4, meter.Y - ArrowSize + 1 + 2),
                                    new Point(iCurrentStep, meter.Y),
                                    new Point(iCurrentStep + 5, meter.Y - ArrowSize + 1),
                                    new Point(iCurrentStep + 5, meter.Y - ArrowSize)
                                };
                }

                g.SmoothingMode = SmoothingMode.HighQuality; // Here we use anti-aliasing for the borders.
                g.FillPolygon(borderBrush, arrowBorderPoints); // draw the border
                // Unlike the vertical meter, the arrow colour comes from comparing the arrow's
                // column with the threshold column.
                if (iCurrentStep < iArrowLevel) // if CurrentValue is currently under the threshold
                    using (Brush arrowBrush = new SolidBrush(GetLightUnderThresholdColor())) g.FillPolygon(arrowBrush, arrowCorePoints); // draw the central polygon
                else // if it is over
                    using (Brush arrowBrush = new SolidBrush(GetLightOverThresholdColor())) g.FillPolygon(arrowBrush, arrowCorePoints); // draw the central polygon
                g.SmoothingMode = SmoothingMode.None;
            }

            // Set the meter 's Height to be just enough for the reference borders (but without the arrow's height) and its padding.
            meter.Y = meter.Y + originalHeight - SideMeterSize - 2;
            g.FillRectangle(dark2LightHoriBrush, meter.X + 1, meter.Y + 1, iArrowLevel - meter.X - 1, meter.Height - 1);
            g.FillRectangle(light2DarkHoriBrush, iArrowLevel, meter.Y + 1, meter.X + meter.Width - iArrowLevel - 3 - StepSeparatorSize, meter.Height - 1);

            borderBrush.Dispose();
            backgroundUnderThreshold.Dispose();
            backgroundOverThreshold.Dispose();
            light2DarkHoriBrush.Dispose();
            dark2LightHoriBrush.Dispose();
            verticalOverGradient.Dispose();
            verticalUnderGradient.Dispose();
        }

        #endregion
    }
}
