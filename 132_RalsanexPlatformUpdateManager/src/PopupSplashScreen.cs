/*
 * Top-level splash window implementing ISplashInformation, the form counterpart of
 * ModuleSplashInformation. It shows a product name, progress bar and progress message over a
 * background image. Progress updates from other threads are moved onto the UI thread with Invoke.
 * Unlike the embedded control it tracks no running or idle status and shows no product image:
 * ProductStatusRunning always reads false and setting ImageProduct throws. While the window
 * exists, it answers the system's suspend query with a deny reply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Platform.Data;
using Ralsanex.Platform.UpdateManager;
using Ralsanex.Platform.Licensing;
using Ralsanex.Platform.UpdateManager.Utilities;
using Ralsanex.Platform.UpdateManager.Properties;

namespace Ralsanex.Platform.UpdateManager
{
   public class PopupSplashScreen : Form, ISplashInformation
   {
      public PopupSplashScreen()
      {
         InitializeComponent();
         components = null;
      }

      #region Dispose
      private readonly System.ComponentModel.IContainer components;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      #region Abstraction of the splash Form to allow it to be replaced by the user control
      public void DisplaySplashScreen()
      {
         // Show is non-modal, so the caller keeps running and can push progress afterwards.
         this.Show();
      }

      protected override void OnShown(EventArgs e)
      {
         // Setting TopMost to true and back to false around the base OnShown brings the splash in
         // front of other windows once without pinning it there; Activate then gives it focus.
         this.TopLevel = true;
         this.TopMost = true;
         base.OnShown(e);
         this.TopMost = false;
         this.Activate();
      }

      private delegate void SynchronizedScrollBarUpdate(int value);
      private delegate void SynchronizedFirmwareUpdate();


      public void UpdateProgress(int percentComplete)
      {
         // Same threading rule as the embedded control: Invoke from other threads, or a direct set
         // plus Update on the UI thread. The value must stay within the bar's default 0 to 100
         // range or ProgressBar throws.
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
         // Only the bar is hidden; the message label stays visible.
         this.m_progressBar.Visible = false;
      }

      public void ShowProgressBar()
      {
         this.m_progressBar.Visible = true;
      }

      public void HideProductTitle()
      {
         this.m_productName.Visible = false;
      }

      public void ShowProductTitle()
      {
         this.m_productName.Visible = true;
      }

      public string ProductNameDisplay
      {
         get
         {
            return this.m_productName.Text;
         }
         set
         {
            // Written as given, with no status word appended.
            this.m_productName.Text = value;
         }
      }

      public bool ProductStatusRunning
      {
         get
         {
            // No status is tracked: it always reads false and assignments are dropped.
            return false;
         }
         set
         {
         }
      }

      public string ProgressMessage
      {
         set
         {
            // Moves the change onto the UI thread the same way as UpdateProgress.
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
            // This window has no image slot, so any assignment throws with a localized message.
            throw new Exception(Resources.SplashView_ImageProductException);
         }
      }
      #endregion


      #region  VINT-426  PopupSplashScreen overrides WndProc to force a standby power request to be denied.
         /// <summary>
         /// Win32 power broadcast message, its query-suspend event code, and the reply value that
         /// refuses that query.
         /// </summary>
         protected const int WM_POWERBROADCAST = 0x0218;
         protected const int PBT_APMQUERYSUSPEND = 0x0000;
         protected const int BROADCAST_QUERY_DENY = 0x424D5144;

         protected override void WndProc(ref Message m)
         {
              base.WndProc(ref m);
              // The base handler runs first, then the result is overwritten so that a suspend
              // query gets the deny reply; every other message keeps the base result.
              if (m.Msg == WM_POWERBROADCAST &&
                  m.WParam.ToInt32() == PBT_APMQUERYSUSPEND)
              {
                  m.Result = (IntPtr)BROADCAST_QUERY_DENY;
              }
         }
      #endregion


      #region Generated Code


      private delegate void setProgressMessageDelegate(string text);
      private System.Windows.Forms.ProgressBar m_progressBar;
      private System.Windows.Forms.Label m_productName;
      private System.Windows.Forms.Label m_progressMsg;

      /// <summary>
      /// Fixed dialog border, no control box and no taskbar entry, centered on screen; the
      /// background image is loaded from the form's resources.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupSplashScreen));
         this.m_progressBar = new System.Windows.Forms.ProgressBar();
         this.m_productName = new System.Windows.Forms.Label();
         this.m_progressMsg = new System.Windows.Forms.Label();
         this.SuspendLayout();

         this.m_progressBar.Location = new System.Drawing.Point(12, 301);
         this.m_progressBar.Name = "m_progressBar";
         this.m_progressBar.Size = new System.Drawing.Size(216, 20);
         this.m_progressBar.TabIndex = 0;

         this.m_productName.BackColor = System.Drawing.Color.Transparent;
         this.m_productName.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.m_productName.ForeColor = System.Drawing.Color.White;
         this.m_productName.Location = new System.Drawing.Point(258, 9);
         this.m_productName.Name = "m_productName";
         this.m_productName.Size = new System.Drawing.Size(328, 59);
         this.m_productName.TabIndex = 1;
         this.m_productName.Text = Properties.Resources.General_ProductName;
         this.m_productName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

         this.m_progressMsg.BackColor = System.Drawing.Color.Transparent;
         this.m_progressMsg.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.m_progressMsg.ForeColor = System.Drawing.Color.White;
         this.m_progressMsg.Location = new System.Drawing.Point(9, 268);
         this.m_progressMsg.Name = "m_progressMsg";
         this.m_progressMsg.Size = new System.Drawing.Size(216, 30);
         this.m_progressMsg.TabIndex = 2;

         this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = new System.Drawing.Size(598, 399);
         this.ControlBox = false;
         this.Controls.Add(this.m_progressMsg);
         this.Controls.Add(this.m_productName);
         this.Controls.Add(this.m_progressBar);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "PopupSplashScreen";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.ResumeLayout(false);
      }
      #endregion

      #region ISplashInformation Members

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

      /// <summary>
      /// Forwards to Form.TopMost, unlike the embedded control, which ignores this setting.
      /// </summary>
      bool ISplashInformation.TopMost
      {
         get
         {
            return this.TopMost;
         }
         set
         {
            this.TopMost = value;
         }
      }

      #endregion
   }
}
