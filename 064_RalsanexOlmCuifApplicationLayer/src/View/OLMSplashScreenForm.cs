  /*
   * Provides a splash screen for application start-up. SplashScreenForm defines do-nothing virtual
   * hooks, so callers can report progress to any splash form. OLMSplashScreenForm overrides most
   * of these hooks to fill its labels and drive a progress bar that is hidden until
   * EnableProgressBar is called. Its CreateParams replaces the window style with a popup style.
   */
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;

  namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
  {

    /// <summary>
    /// Every hook does nothing here; only the overrides in a subclass have any effect.
    /// </summary>
    public class SplashScreenForm : Form
    {
      public virtual void EnableProgressBar(bool enable, int nbOfSteps) { }
      public virtual void UpdateProgressBar() { }
      public virtual void UpdateProgressBar(int nbOfSteps) { }
      public virtual void UpdateStepDetails(String details) { }
      public virtual void UpdateStepInProgress(String stepDescription) { }
      public virtual void SetProductLongName(String productLongName) { }
      public virtual void SetProductShortName(String productShortName) { }
      public virtual void SetProductVersion(String productVersion) { }
      public virtual void ResetProgressBar(int nbOfSteps) { }
    }

    public class OLMSplashScreenForm : SplashScreenForm
    {
      /// <summary>
      /// Popup window style bit used by CreateParams below.
      /// </summary>
      private static UInt32 WS_POPUP = 0x80000000;
      private ProgressBar m_progressBar;
      private Label m_productLongName;
      private Label m_productVersion;
      private Label m_stepInDetails;
      private Label m_stepInProgress;
      private Label m_productShortName;

      public OLMSplashScreenForm()
      {
        InitializeComponent();

        //fo-11068
        this.Text = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_TITLE;
      }

      public override void EnableProgressBar(bool enable, int nbOfSteps)
      {
        // Show and enable follow the same flag; the bar is also reset to 0..nbOfSteps.
        m_progressBar.Visible = enable;
        m_progressBar.Enabled = enable;

        ResetProgressBar(nbOfSteps);
      }


      public override void UpdateProgressBar()
      {
        // Wraps instead of stopping: with Maximum 3 the value goes 0, 1, 2, 3, then back to 0. The
        // int overload is not overridden, so it still does nothing.
        if ( m_progressBar.Value >= m_progressBar.Maximum)
        {
          m_progressBar.Value = 0;
        }
        else
        {
          m_progressBar.Value += 1;
        }
      }

      public override void UpdateStepDetails(String details)
      {
        m_stepInDetails.Text = details;     
      }

      public override void UpdateStepInProgress(String stepDescription)
      {
        m_stepInProgress.Text = stepDescription;    
      }

      public override void SetProductLongName(String productLongName)
      {
        m_productLongName.Text = productLongName;      
      }

      public override void SetProductShortName(String productShortName)
      {
        m_productShortName.Text = productShortName;
      }

      public override void SetProductVersion(String productVersion)
      {
        m_productVersion.Text = productVersion;    
      }

      public override void ResetProgressBar(int nbOfSteps)
      {
        // Value is set to 0 before the range changes, so it is valid under any new range that
        // starts at 0; a negative nbOfSteps is rejected by ProgressBar.Maximum.
        m_progressBar.Value = 0 ;
        m_progressBar.Minimum = 0;
        m_progressBar.Maximum = nbOfSteps;
      }

        #region Overrides

        protected override CreateParams CreateParams
        {
          get
          {
            CreateParams cp = base.CreateParams;
            // Assigns the style instead of OR-ing it in, which drops all base style bits,
            // including the border and caption from FormBorderStyle.
            cp.Style = (int)WS_POPUP ;

            return cp;
          }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only defers to the base; no extra resources are freed here.
            base.Dispose(disposing);
        }



        #region Component Designer generated code

        /// <summary>
        /// Required method For Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OLMSplashScreenForm));
            this.m_productLongName = new System.Windows.Forms.Label();
            this.m_stepInDetails = new System.Windows.Forms.Label();
            this.m_productVersion = new System.Windows.Forms.Label();
            this.m_stepInProgress = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_productShortName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_productLongName
            // 
            this.m_productLongName.BackColor = System.Drawing.Color.Transparent;
            this.m_productLongName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_productLongName.ForeColor = System.Drawing.Color.White;
            this.m_productLongName.Location = new System.Drawing.Point(40, 109);
            this.m_productLongName.Margin = new System.Windows.Forms.Padding(0);
            this.m_productLongName.Name = "m_productLongName";
            this.m_productLongName.Size = new System.Drawing.Size(566, 27);
            this.m_productLongName.TabIndex = 0;
            this.m_productLongName.Text = "DORLEREX intelligent Optical Link Mapper";
            this.m_productLongName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_stepInDetails
            // 
            this.m_stepInDetails.BackColor = System.Drawing.Color.Transparent;
            this.m_stepInDetails.Font = new System.Drawing.Font("Tahoma", 8.5F);
            this.m_stepInDetails.ForeColor = Color.FromArgb(87, 115, 127);
            this.m_stepInDetails.Location = new System.Drawing.Point(245, 232);
            this.m_stepInDetails.Name = "m_stepInDetails";
            this.m_stepInDetails.Size = new System.Drawing.Size(345, 95);
            this.m_stepInDetails.TabIndex = 3;
            // 
            // m_productVersion
            // 
            this.m_productVersion.BackColor = System.Drawing.Color.Transparent;
            this.m_productVersion.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Bold);
            this.m_productVersion.ForeColor = System.Drawing.Color.White;
            this.m_productVersion.Location = new System.Drawing.Point(41, 136);
            this.m_productVersion.Name = "m_productVersion";
            this.m_productVersion.Size = new System.Drawing.Size(385, 19);
            this.m_productVersion.TabIndex = 1;
            this.m_productVersion.Text = "1.0";
            this.m_productVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_stepInProgress
            // 
            this.m_stepInProgress.BackColor = System.Drawing.Color.Transparent;
            this.m_stepInProgress.Font = new System.Drawing.Font("Tahoma", 8.5F);
            this.m_stepInProgress.ForeColor = Color.FromArgb(87, 115, 127);
            this.m_stepInProgress.Location = new System.Drawing.Point(245, 188);
            this.m_stepInProgress.Name = "m_stepInProgress";
            this.m_stepInProgress.Size = new System.Drawing.Size(345, 19);
            this.m_stepInProgress.TabIndex = 4;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Enabled = false;
            this.m_progressBar.Location = new System.Drawing.Point(245, 210);
            this.m_progressBar.MarqueeAnimationSpeed = 30;
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(345, 19);
            this.m_progressBar.TabIndex = 2;
            this.m_progressBar.Visible = false;
            // 
            // m_productShortName
            // 
            this.m_productShortName.BackColor = System.Drawing.Color.Transparent;
            this.m_productShortName.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_productShortName.ForeColor = System.Drawing.Color.White;
            this.m_productShortName.Location = new System.Drawing.Point(32, 52);
            this.m_productShortName.Margin = new System.Windows.Forms.Padding(0);
            this.m_productShortName.Name = "m_productShortName";
            this.m_productShortName.Size = new System.Drawing.Size(557, 54);
            this.m_productShortName.TabIndex = 5;
            this.m_productShortName.Text = "iOLM";
            this.m_productShortName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OLMSplashScreenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.SplashScreen; 
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(794, 448);
            this.ControlBox = false;
            this.Controls.Add(this.m_productShortName);
            this.Controls.Add(this.m_productLongName);
            this.Controls.Add(this.m_productVersion);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_stepInDetails);
            this.Controls.Add(this.m_stepInProgress);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OLMSplashScreenForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iOLM";
            this.ResumeLayout(false);
            
        }

        #endregion
    }
}
