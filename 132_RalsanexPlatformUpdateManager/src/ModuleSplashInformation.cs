/*
 * Embeddable splash panel that shows the controlling product's name with a localized running or
 * idle word, a product image, a progress bar and a progress message. It implements
 * ISplashInformation, so a launcher can host it in place of the popup splash form. Callers on any
 * thread may set ProgressMessage or call UpdateProgress, because both move the change onto the
 * control's UI thread with Invoke when needed. The name label is rebuilt from the stored base name
 * and the current status word whenever ProductNameDisplay or ProductStatusRunning is set. So the
 * status words from SetUpLanguage appear only after one of those setters next runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Platform.Licensing;

namespace Ralsanex.Platform.UpdateManager
{
   public class ModuleSplashInformation : UserControl, ISplashInformation
   {
      #region Field Declarations

      /// <summary>
      /// Only stored and returned by its property; nothing else in this control reads it.
      /// </summary>
      private string m_uniqueApplicationidentityKey = "";
      /// <summary>
      /// True selects the running word and false the idle word when the name label is built.
      /// </summary>
      private bool m_productStatus = true;
      private string m_productNameBase = "";
      /// <summary>
      /// Default English status words, kept until SetUpLanguage replaces them.
      /// </summary>
      private string m_productRunning = "Running";
      private string m_productIdle = "Idle";

      #region Member items
      private ProgressBar m_progressBar;
      private Label m_productName;
      private Label m_progressMsg;
      #endregion

      #endregion
      /// <summary>
      /// Module Will usually be invoked with an app key to uniquely identify the application controlling it.
      /// The launcher can then find this control and change the image displayed.
      /// </summary>
      public ModuleSplashInformation()
      {
         components = null;
         InitializeComponent();
      }

      public string UniqueApplicationidentityKey
      {
         get
         {
            return m_uniqueApplicationidentityKey;
         }
         set
         {
            m_uniqueApplicationidentityKey = value;
         }
      }

      public string ProductNameDisplay
      {
         get
         {
            return m_productNameBase;
         }
         set
         {
            m_productNameBase = value;
            // The status word is appended with no separator, so a base of "Editor " with status
            // running gives "Editor Running"; any space between them has to come from the base
            // name.
            string statusString = m_productRunning;
            if (m_productStatus == false)
            {
               // Fix for FT29712, Put the correct language version of the status display.
               statusString = m_productIdle;
            }
            m_productName.Text = m_productNameBase  + statusString;
         }
      }

      public bool ProductStatusRunning
      {
         get
         {
            return m_productStatus;
         }
         set
         {
            m_productStatus = value;
            // Builds the label the same way as ProductNameDisplay, so toggling the status keeps
            // the last base name.
            string statusString = m_productRunning;
            if (m_productStatus == false)
            {
               statusString = m_productIdle;
            }
            m_productName.Text = m_productNameBase + statusString;
         }
      }

      public string ProgressMessage
      {
         set
         {
            // Label text may only change on the thread that created the control; Invoke blocks the
            // caller until the UI thread has applied the text.
            if (this.InvokeRequired)
            {
               setProgressMessageDelegate setProgressMessageDelegate = delegate(string text)
               {
                  m_progressMsg.Text = text;
               };
               this.Invoke(setProgressMessageDelegate, value);
            }
            else
            {
               this.m_progressMsg.Text = value;
            }
         }
      }
      public Image ImageProduct
      {
         set
         {
            // The picture box stretches any image to 25 by 25 pixels.
            this.m_pictureBoxApplication.Image = value;
         }
      }

      /// <summary>
      /// Always reads false and ignores assignments; this control is hosted inside another window
      /// and keeps no top-most state.
      /// </summary>
      public bool TopMost
      {
         get
         {
            return false;
         }

         set
         {
            //Do Nothing
         }
      }

      public void DisplaySplashScreen()
      {
         // Raises the control above its siblings in the host before making it visible.
         this.BringToFront();
         this.Show();
      }

      public void UpdateProgress(int percentComplete)
      {
         // From another thread the value is set through a blocking Invoke; on the UI thread it is
         // set directly and Update forces an immediate repaint. ProgressBar.Value throws
         // ArgumentOutOfRangeException outside Minimum to Maximum, which is 0 to 100 here because
         // the bar's defaults are unchanged.
         if (this.InvokeRequired)
         {
            SynchronizedScrollBarUpdate syncProgressBar = delegate(int value)
            {   
               this.m_progressBar.Value = value;
            };
            SynchronizedFirmwareUpdate syncProgressBarUpdate = delegate()
            {
               this.Update();
            };
            this.Invoke(syncProgressBar, percentComplete);
         }
         else
         {
            this.m_progressBar.Value = percentComplete;
            this.Update();
         }
      }

      public Control GetControl()
      {
         return this;
      }

      public void HideProgressBar()
      {
         // Hides the whole message group, including both captions and the message text, not just
         // the bar.
         m_groupBoxMessage.Visible = false;
      }

      public void ShowProgressBar()
      {
         m_groupBoxMessage.Visible = true;
      }

      public void HideProductTitle()
      {

         // Hides the group that holds both the product image and the name label.
         m_groupBoxActiveApplication.Visible = false;
      }

      public void ShowProductTitle()
      {
         m_groupBoxActiveApplication.Visible = true;
      }

      /// <summary>
      /// Used for Setting the language keys at the launch screen.
      /// </summary>
      public void SetUpLanguage(string productBox, 
                                string launchBox,
                                string progress,
                                string messages,
                                string productRunning,
                                string productIdle)
      {
         // Captions change at once, but the status words take effect only at the next
         // ProductNameDisplay or ProductStatusRunning assignment.
         m_groupBoxMessage.Text = launchBox;
         m_groupBoxActiveApplication.Text = productBox;

         m_labelProgress.Text = progress;
         m_labelMessages.Text = messages;

         m_productRunning = productRunning;
         m_productIdle = productIdle;
      }

      #region ISplashInformation Members

      /// <summary>
      /// Explicit implementation forwarding to Control.Name.
      /// </summary>
      string ISplashInformation.Name
      {
         get
         {
            return this.Name;
         }
         set
         {
            this.Name = value;
         }
      }

      #endregion

      #region Delegate Definitions

      private delegate void SynchronizedScrollBarUpdate(int value);
      private delegate void SynchronizedFirmwareUpdate();
      private delegate void setProgressMessageDelegate(string text);

      #endregion

      #region Designer Generates Code
      /// <summary>
      /// Lays out two stacked group boxes: the application header from y 0 to 62, and the message
      /// area from y 64 holding the progress caption, bar, messages caption and message text.
      /// </summary>
      private void InitializeComponent()
      {
         this.m_progressBar = new System.Windows.Forms.ProgressBar();
         this.m_productName = new System.Windows.Forms.Label();
         this.m_progressMsg = new System.Windows.Forms.Label();
         this.m_groupBoxMessage = new GroupBox();
         this.m_labelMessages = new Label(); ;
         this.m_labelProgress = new Label(); ;
         this.m_groupBoxMessage.SuspendLayout();
         this.m_groupBoxActiveApplication = new GroupBox();
         this.m_pictureBoxApplication = new System.Windows.Forms.PictureBox();
         this.m_groupBoxActiveApplication.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxApplication)).BeginInit();
         this.SuspendLayout();
         //
         // Progress Bar
         //
         this.m_progressBar.Location = new System.Drawing.Point(20, 50);
         this.m_progressBar.Name = "m_progressBar";
         this.m_progressBar.Size = new System.Drawing.Size(114, 20);
         this.m_progressBar.TabIndex = 0;
         // 
         // m_productName
         //
         this.m_productName.BackColor = System.Drawing.Color.Transparent;
         this.m_productName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.m_productName.Location = new System.Drawing.Point(70, 16);
         this.m_productName.Name = "m_productName";
         this.m_productName.Size = new System.Drawing.Size(196, 43);
         this.m_productName.TabIndex = 1;
         this.m_productName.Text = Resources.General_ProductName;
         this.m_productName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         //
         // m_progressMsg
         //
         this.m_progressMsg.BackColor = System.Drawing.Color.Transparent;
         this.m_progressMsg.Font = new System.Drawing.Font("Tahoma", 9.75F);
         this.m_progressMsg.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_progressMsg.Location = new System.Drawing.Point(17, 113);
         this.m_progressMsg.Name = "m_progressMsg";
         this.m_progressMsg.Size = new System.Drawing.Size(216, 96);
         this.m_progressMsg.TabIndex = 2;
         //
         //m_groupBox
         //

         this.m_groupBoxMessage.Controls.Add(m_labelMessages);
         this.m_groupBoxMessage.Controls.Add(m_labelProgress);
         this.m_groupBoxMessage.Controls.Add(this.m_progressMsg);
         this.m_groupBoxMessage.Controls.Add(this.m_progressBar);
         this.m_groupBoxMessage.Location = new System.Drawing.Point(0, 64);
         this.m_groupBoxMessage.Name = "m_groupBoxMessage";
         this.m_groupBoxMessage.Size = new System.Drawing.Size(281, 228);
         this.m_groupBoxMessage.TabIndex = 3;
         this.m_groupBoxMessage.TabStop = false;
         this.m_groupBoxMessage.Text = Resources.SplashView_Messages;
         //
         // m_labelMessages
         //
         this.m_labelMessages.AutoSize = true;
         this.m_labelMessages.ForeColor = System.Drawing.Color.FromArgb(0, 106, 182);
         this.m_labelMessages.Location = new System.Drawing.Point(17, 85);
         this.m_labelMessages.Name = "m_labelMessages";
         this.m_labelMessages.Size = new System.Drawing.Size(58, 13);
         this.m_labelMessages.TabIndex = 3;
         this.m_labelMessages.Text = Resources.SplashView_Messages + ":";
         //
         // m_labelProgress
         //
         this.m_labelProgress.AutoSize = true;
         this.m_labelProgress.ForeColor = System.Drawing.Color.FromArgb(0, 106, 182);
         this.m_labelProgress.Location = new System.Drawing.Point(17, 24);
         this.m_labelProgress.Name = "m_labelProgress";
         this.m_labelProgress.Size = new System.Drawing.Size(53, 13);
         this.m_labelProgress.TabIndex = 3;
         this.m_labelProgress.Text = Resources.SplashView_Progress;
         // 
         // m_groupBoxActiveApplication
         //
         this.m_groupBoxActiveApplication.Controls.Add(m_pictureBoxApplication);
         this.m_groupBoxActiveApplication.Controls.Add(this.m_productName);
         this.m_groupBoxActiveApplication.Location = new System.Drawing.Point(0,0);
         this.m_groupBoxActiveApplication.Name = "m_groupBoxActiveApplication";
         this.m_groupBoxActiveApplication.Size = new System.Drawing.Size(281, 62);
         this.m_groupBoxActiveApplication.TabIndex = 4;
         this.m_groupBoxActiveApplication.TabStop = false;
         this.m_groupBoxActiveApplication.Text = Resources.SplashView_ActiveApplication;

         //
         // m_pictureBoxApplication
         //
         this.m_pictureBoxApplication.Location = new System.Drawing.Point(27, 23);
         this.m_pictureBoxApplication.Name = "m_pictureBoxApplication";
         this.m_pictureBoxApplication.Size = new System.Drawing.Size(25, 25);
         this.m_pictureBoxApplication.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.m_pictureBoxApplication.TabIndex = 2;
         this.m_pictureBoxApplication.TabStop = false;


         //
         // ModuleSplashInformation
         //
         this.Controls.Add(m_groupBoxActiveApplication);
         this.Controls.Add(m_groupBoxMessage);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Name = "ModuleSplashInformation";
         this.Size = new System.Drawing.Size(294, 292);
         this.m_groupBoxMessage.ResumeLayout(false);
         this.m_groupBoxMessage.PerformLayout();
         this.m_groupBoxActiveApplication.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxApplication)).EndInit();
         this.ResumeLayout(false);
      }
      #endregion

      private System.Windows.Forms.PictureBox m_pictureBoxApplication;
      #region Dispose
      private System.Windows.Forms.GroupBox m_groupBoxMessage;
      private System.Windows.Forms.Label m_labelProgress;
      private System.Windows.Forms.Label m_labelMessages;
      private System.Windows.Forms.GroupBox m_groupBoxActiveApplication;
      private readonly System.ComponentModel.IContainer components;
      /// <summary>
      /// components is set to null in the constructor, so only the base disposal, which also
      /// disposes child controls, does any work.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion
   }
}
