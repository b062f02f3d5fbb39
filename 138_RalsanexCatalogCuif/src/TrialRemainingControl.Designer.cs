namespace Ralsanex.Catalog.Cuif
{
  internal partial class TrialRemainingControl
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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.lblOption2Status = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
      this.chkNoDisplayAgain = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
      this.btnOk = new Ralsanex.Kernos.Windows.Controls.XButton();
      this.btnRenew = new Ralsanex.Kernos.Windows.Controls.XButton();
      this.btnActivateOptionKeys = new Ralsanex.Kernos.Windows.Controls.XButton();
      this.gbxRemainingDays = new System.Windows.Forms.GroupBox();
      this.lblOption2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.lblOption1Status = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.lblOption1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.lblRemainginDaysValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.progressBarRemainingDays = new System.Windows.Forms.ProgressBar();
      this.lblRemainingDays = new Ralsanex.Kernos.Windows.Controls.XLabel();
      ((System.ComponentModel.ISupportInitialize)(this.lblOption2Status)).BeginInit();
      this.navigableZone.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRenew)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnActivateOptionKeys)).BeginInit();
      this.gbxRemainingDays.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblOption2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblOption1Status)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblOption1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblRemainginDaysValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblRemainingDays)).BeginInit();
      this.SuspendLayout();
      // 
      // lblOption2Status
      // 
      this.lblOption2Status.AutoSize = true;
      this.lblOption2Status.AvsRegistrationName = null;
      this.lblOption2Status.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.lblOption2Status.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblOption2Status.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.lblOption2Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblOption2Status.Location = new System.Drawing.Point(335, 119);
      this.lblOption2Status.Name = "lblOption2Status";
      this.lblOption2Status.Size = new System.Drawing.Size(129, 14);
      this.lblOption2Status.TabIndex = 16;
      this.lblOption2Status.Text = "10 day(s) remaining";
      // 
      // navigableZone
      // 
      this.navigableZone.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.navigableZone.Controls.Add(this.chkNoDisplayAgain);
      this.navigableZone.Controls.Add(this.btnOk);
      this.navigableZone.Controls.Add(this.btnRenew);
      this.navigableZone.Controls.Add(this.btnActivateOptionKeys);
      this.navigableZone.DisableProcessDialogKey = false;
      this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
      this.navigableZone.Location = new System.Drawing.Point(0, 0);
      this.navigableZone.Name = "navigableZone";
      this.navigableZone.Size = new System.Drawing.Size(500, 260);
      this.navigableZone.SupportDownKeyNavigation = false;
      this.navigableZone.SupportLeftKeyNavigation = false;
      this.navigableZone.SupportRightKeyNavigation = false;
      this.navigableZone.SupportUpKeyNavigation = false;
      this.navigableZone.TabIndex = 6;
      this.navigableZone.ZoneNavigationEnabled = false;
      // 
      // chkNoDisplayAgain
      // 
      this.chkNoDisplayAgain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.chkNoDisplayAgain.AvsRegistrationName = null;
      this.chkNoDisplayAgain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.chkNoDisplayAgain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.chkNoDisplayAgain.Location = new System.Drawing.Point(16, 177);
      this.chkNoDisplayAgain.Margin = new System.Windows.Forms.Padding(0);
      this.chkNoDisplayAgain.Name = "chkNoDisplayAgain";
      this.chkNoDisplayAgain.PaintSelection = false;
      this.chkNoDisplayAgain.Size = new System.Drawing.Size(466, 20);
      this.chkNoDisplayAgain.TabIndex = 8;
      this.chkNoDisplayAgain.Text = "Don\'t display this message again.";
      this.chkNoDisplayAgain.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.chkNoDisplayAgain.UseVisualStyleBackColor = false;
      // 
      // btnOk
      // 
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
      this.btnOk.AnimationFrameDuration = 100;
      this.btnOk.AnimationOnClick = false;
      this.btnOk.AvsRegistrationName = null;
      this.btnOk.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.btnOk.Location = new System.Drawing.Point(364, 210);
      this.btnOk.Name = "btnOk";
      this.btnOk.NumberOfAnimationFrames = 10;
      this.btnOk.RepeatKeyboardClick = false;
      this.btnOk.RepeatMouseClick = false;
      this.btnOk.Size = new System.Drawing.Size(118, 36);
      this.btnOk.TabIndex = 10;
      this.btnOk.UseVisualStyleBackColor = true;
      // 
      // btnRenew
      // 
      this.btnRenew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnRenew.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
      this.btnRenew.AnimationFrameDuration = 100;
      this.btnRenew.AnimationOnClick = false;
      this.btnRenew.AvsRegistrationName = null;
      this.btnRenew.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnRenew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.btnRenew.Location = new System.Drawing.Point(240, 210);
      this.btnRenew.Name = "btnRenew";
      this.btnRenew.NumberOfAnimationFrames = 10;
      this.btnRenew.RepeatKeyboardClick = false;
      this.btnRenew.RepeatMouseClick = false;
      this.btnRenew.Size = new System.Drawing.Size(118, 36);
      this.btnRenew.TabIndex = 9;
      this.btnRenew.UseVisualStyleBackColor = true;
      // 
      // btnActivateOptionKeys
      // 
      this.btnActivateOptionKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnActivateOptionKeys.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
      this.btnActivateOptionKeys.AnimationFrameDuration = 100;
      this.btnActivateOptionKeys.AnimationOnClick = false;
      this.btnActivateOptionKeys.AvsRegistrationName = null;
      this.btnActivateOptionKeys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.btnActivateOptionKeys.Location = new System.Drawing.Point(16, 210);
      this.btnActivateOptionKeys.Name = "btnActivateOptionKeys";
      this.btnActivateOptionKeys.NumberOfAnimationFrames = 10;
      this.btnActivateOptionKeys.RepeatKeyboardClick = false;
      this.btnActivateOptionKeys.RepeatMouseClick = false;
      this.btnActivateOptionKeys.Size = new System.Drawing.Size(218, 36);
      this.btnActivateOptionKeys.TabIndex = 7;
      // 
      // gbxRemainingDays
      // 
      this.gbxRemainingDays.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gbxRemainingDays.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.gbxRemainingDays.Controls.Add(this.lblOption2Status);
      this.gbxRemainingDays.Controls.Add(this.lblOption2);
      this.gbxRemainingDays.Controls.Add(this.lblOption1Status);
      this.gbxRemainingDays.Controls.Add(this.lblOption1);
      this.gbxRemainingDays.Controls.Add(this.lblRemainginDaysValue);
      this.gbxRemainingDays.Controls.Add(this.progressBarRemainingDays);
      this.gbxRemainingDays.Controls.Add(this.lblRemainingDays);
      this.gbxRemainingDays.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbxRemainingDays.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.gbxRemainingDays.Location = new System.Drawing.Point(16, 12);
      this.gbxRemainingDays.Name = "gbxRemainingDays";
      this.gbxRemainingDays.Size = new System.Drawing.Size(466, 150);
      this.gbxRemainingDays.TabIndex = 5;
      this.gbxRemainingDays.TabStop = false;
      // 
      // lblOption2
      // 
      this.lblOption2.AutoSize = true;
      this.lblOption2.AvsRegistrationName = null;
      this.lblOption2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.lblOption2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.lblOption2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblOption2.Location = new System.Drawing.Point(19, 119);
      this.lblOption2.Name = "lblOption2";
      this.lblOption2.Size = new System.Drawing.Size(59, 14);
      this.lblOption2.TabIndex = 15;
      this.lblOption2.Text = "Option 2:";
      // 
      // lblOption1Status
      // 
      this.lblOption1Status.AutoSize = true;
      this.lblOption1Status.AvsRegistrationName = null;
      this.lblOption1Status.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.lblOption1Status.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblOption1Status.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.lblOption1Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblOption1Status.Location = new System.Drawing.Point(335, 90);
      this.lblOption1Status.Name = "lblOption1Status";
      this.lblOption1Status.Size = new System.Drawing.Size(129, 14);
      this.lblOption1Status.TabIndex = 14;
      this.lblOption1Status.Text = "10 day(s) remaining";
      // 
      // lblOption1
      // 
      this.lblOption1.AutoSize = true;
      this.lblOption1.AvsRegistrationName = null;
      this.lblOption1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.lblOption1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.lblOption1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblOption1.Location = new System.Drawing.Point(19, 90);
      this.lblOption1.Name = "lblOption1";
      this.lblOption1.Size = new System.Drawing.Size(59, 14);
      this.lblOption1.TabIndex = 13;
      this.lblOption1.Text = "Option 1:";
      // 
      // lblRemainginDaysValue
      // 
      this.lblRemainginDaysValue.AutoSize = true;
      this.lblRemainginDaysValue.AvsRegistrationName = null;
      this.lblRemainginDaysValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.lblRemainginDaysValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRemainginDaysValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.lblRemainginDaysValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblRemainginDaysValue.Location = new System.Drawing.Point(335, 24);
      this.lblRemainginDaysValue.Name = "lblRemainginDaysValue";
      this.lblRemainginDaysValue.Size = new System.Drawing.Size(65, 14);
      this.lblRemainginDaysValue.TabIndex = 12;
      this.lblRemainginDaysValue.Text = "10 day(s)";
      // 
      // progressBarRemainingDays
      // 
      this.progressBarRemainingDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBarRemainingDays.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.progressBarRemainingDays.Location = new System.Drawing.Point(22, 50);
      this.progressBarRemainingDays.Maximum = 30;
      this.progressBarRemainingDays.Name = "progressBarRemainingDays";
      this.progressBarRemainingDays.Size = new System.Drawing.Size(422, 23);
      this.progressBarRemainingDays.TabIndex = 11;
      this.progressBarRemainingDays.Value = 30;
      // 
      // lblRemainingDays
      // 
      this.lblRemainingDays.AutoSize = true;
      this.lblRemainingDays.AvsRegistrationName = null;
      this.lblRemainingDays.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.lblRemainingDays.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.lblRemainingDays.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblRemainingDays.Location = new System.Drawing.Point(19, 24);
      this.lblRemainingDays.Name = "lblRemainingDays";
      this.lblRemainingDays.Size = new System.Drawing.Size(232, 14);
      this.lblRemainingDays.TabIndex = 10;
      this.lblRemainingDays.Text = "Your trial period is active. It will expire in ";
      // 
      // TrialRemainingControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbxRemainingDays);
      this.Controls.Add(this.navigableZone);
      this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "TrialRemainingControl";
      this.Size = new System.Drawing.Size(500, 260);
      ((System.ComponentModel.ISupportInitialize)(this.lblOption2Status)).EndInit();
      this.navigableZone.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRenew)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnActivateOptionKeys)).EndInit();
      this.gbxRemainingDays.ResumeLayout(false);
      this.gbxRemainingDays.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblOption2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblOption1Status)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblOption1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblRemainginDaysValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblRemainingDays)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private Ralsanex.Kernos.Windows.Controls.XLabel lblOption2Status;
    private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
    private System.Windows.Forms.GroupBox gbxRemainingDays;
    private Ralsanex.Kernos.Windows.Controls.XLabel lblOption2;
    private Ralsanex.Kernos.Windows.Controls.XLabel lblOption1Status;
    private Ralsanex.Kernos.Windows.Controls.XLabel lblOption1;
    private Ralsanex.Kernos.Windows.Controls.XLabel lblRemainginDaysValue;
    private System.Windows.Forms.ProgressBar progressBarRemainingDays;
    private Ralsanex.Kernos.Windows.Controls.XLabel lblRemainingDays;
    private Ralsanex.Kernos.Windows.Controls.XButton btnOk;
    private Ralsanex.Kernos.Windows.Controls.XButton btnActivateOptionKeys;
    private Ralsanex.Kernos.Windows.Controls.XButton btnRenew;
    private Ralsanex.Kernos.Windows.Controls.XCheckBox chkNoDisplayAgain;
  }
}
