/*
 * A user control that shows one step as a 16-pixel status icon beside a flat caption button, and
 * raises StepSelected with that step when the button is clicked. RefreshStep works out the icon,
 * caption colour, bold or regular font and the button's enabled state from the step's current
 * state. The two-argument overload can also disable the button based on the next step. Tooltips
 * are created on the shared components container, so Dispose releases them with it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Loopback.Properties;

namespace Ralsanex.FastReporter.Loopback.UI
{
    internal sealed class StepOverview : UserControl
    {
        internal event StepSelected StepSelected;

        /// <summary>
        /// Read once at construction; when true the control switches to an 8-point font.
        /// </summary>
        private readonly bool isFtb;

        private IContainer components;

        private PictureBox picBoxStatus;

        private Button btnDescription;

        /// <summary>
        /// The font this control created and gave to the button, kept so it can be disposed when a
        /// new one replaces it.
        /// </summary>
        private Font captionFont;

        public IStep Step { get; }

        internal StepOverview(IStep step)
        {
            isFtb = PlatformDetectionService.GetInstance().OnPhysicalFtb1;

            Step = step;
            
            InitializeComponent();

            btnDescription.Text = step.StepCaption;
            if(step.StepCaption == ServiceRepository.CommonResourceManager.GetString("Loop_Localization"))
            {
                // components stays null until a tooltip is needed; creating the container here
                // ties the tooltip's lifetime to Dispose.
                var toolTip = new ToolTip(components ?? (components = new Container()));

                toolTip.SetToolTip(btnDescription, ServiceRepository.CommonResourceManager.GetString("Loop_Localization_Step"));
            }
            
            if(step.StepCaption == ServiceRepository.CommonResourceManager.GetString("AutoNamingStepCaption")) 
            {
                var toolTip = new ToolTip(components ?? (components = new Container()));

                toolTip.SetToolTip(btnDescription, Resources.AutoNamingStep);
            }
            

            // Set after the caption text because the button autosizes to it; the icon adds 16
            // pixels.
            this.Width = this.picBoxStatus.Width + this.btnDescription.Width;
            
            if (isFtb)
            {
                // Must precede RefreshStep, since the caption font is derived from this.Font.
                this.Font = new Font("Microsoft Sans Serif", 8);
            }

            this.RefreshStep();
        }

        private void AssignImageAndText()
        {
            // Any status other than these three, such as Started, keeps the previous icon and
            // colour.
            if (this.Step.StepStatus == StepStatus.Initialized)
            {
                this.picBoxStatus.Image = Resources.arrow_right;

                this.btnDescription.ForeColor = Color.RoyalBlue;

                this.picBoxStatus.Show();
            }
            else if (this.Step.StepStatus == StepStatus.Completed)
            {
                this.picBoxStatus.Image = Resources.tick;

                this.btnDescription.ForeColor = Color.Green;

                this.picBoxStatus.Show();
            }
            else if (this.Step.StepStatus == StepStatus.UnInitialized)
            {
                this.picBoxStatus.Hide();

                this.btnDescription.ForeColor = Color.Black;
            }

            Font font;
            if (this.Step.IsActiveStep == true)
            {
                font = new Font(this.Font, FontStyle.Bold);
            }
            else
            {
                font = new Font(this.Font, FontStyle.Regular);
            }

            // The button does not take a font equal to its own, so an equal one is released here;
            // otherwise the font it replaces is.
            if (font.Equals(this.btnDescription.Font))
            {
                font.Dispose();
            }
            else
            {
                var previousFont = this.captionFont;
                this.btnDescription.Font = this.captionFont = font;
                previousFont?.Dispose();
            }
        }

        private void EnableDisableStep()
        {
            // With no required steps the button's enabled state is left unchanged.
            if (this.Step.RequiredSteps.Count > 0)
            {
                var temp = true;

                foreach (var reqStep in this.Step.RequiredSteps)
                {
                    // A required step blocks unless it is Completed, or is Initialized or Started
                    // without needing user input; e.g. Started with IsUserInputRequiredToComplete
                    // true blocks, Initialized with it false does not.
                    if (reqStep.StepStatus != StepStatus.Completed &&
                        ((reqStep.StepStatus != StepStatus.Initialized && reqStep.StepStatus != StepStatus.Started) || reqStep.IsUserInputRequiredToComplete == true))
                    {
                        temp = false;

                        break;
                    }
                }

                this.btnDescription.Enabled = temp;
            }
        }

        public void RefreshStep()
        {
            this.AssignImageAndText();
            this.EnableDisableStep();
        }

        public void RefreshStep(IStep previousStep, IStep nextStep)
        {
            this.AssignImageAndText();
            this.EnableDisableStep();

            // Runs after EnableDisableStep, so it can only further disable: a next step that is
            // Initialized or Completed but has PreviousSupported false locks this caption.
            if ((nextStep.StepStatus == StepStatus.Initialized || nextStep.StepStatus == StepStatus.Completed))
            {
                if (!nextStep.PreviousSupported)
                {
                    this.btnDescription.Enabled = false;
                }
            }
        }

        public void EnableDisableButton(bool isEnabled)
        {
            // Only the look is reapplied afterwards; the enabled state is not checked again
            // against required steps.
            this.btnDescription.Enabled = isEnabled;

            this.AssignImageAndText();
        }

        private void btnDescription_Click(object sender, EventArgs e)
        {
            // Not raised when no handler is attached.
            this.StepSelected?.Invoke(this.Step);
        }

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
            this.picBoxStatus = new PictureBox();
            this.btnDescription = new Button();
            ((ISupportInitialize)(this.picBoxStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // picBoxStatus
            // 
            this.picBoxStatus.Location = new Point(0, 3);
            this.picBoxStatus.Name = "picBoxStatus";
            this.picBoxStatus.Size = new Size(16, 16);
            this.picBoxStatus.TabIndex = 0;
            this.picBoxStatus.TabStop = false;
            // 
            // btnDescription
            // 
            this.btnDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnDescription.AutoSize = true;
            this.btnDescription.FlatAppearance.BorderSize = 0;
            this.btnDescription.FlatStyle = FlatStyle.Flat;
            this.btnDescription.Location = new Point(16, 0);
            this.btnDescription.MaximumSize = new Size(0, 21);
            this.btnDescription.Name = "btnDescription";
            this.btnDescription.Size = new Size(11, 21);
            this.btnDescription.TabIndex = 1;
            this.btnDescription.TextAlign = ContentAlignment.MiddleLeft;
            this.btnDescription.UseVisualStyleBackColor = true;
            this.btnDescription.Click += new EventHandler(this.btnDescription_Click);
            // 
            // StepOverview
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnDescription);
            this.Controls.Add(this.picBoxStatus);
            this.Name = "StepOverview";
            this.Size = new Size(40, 25);
            ((ISupportInitialize)(this.picBoxStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
