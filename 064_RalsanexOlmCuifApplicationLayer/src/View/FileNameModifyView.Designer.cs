namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
	partial class FileNameModifyView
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
            this.xlblEdit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xtxtFileName = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xbtnSave = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // xlblEdit
            // 
            this.xlblEdit.AvsRegistrationName = null;
            this.xlblEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblEdit.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.xlblEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblEdit.Location = new System.Drawing.Point(3, 2);
            this.xlblEdit.Name = "xlblEdit";
            this.xlblEdit.Size = new System.Drawing.Size(304, 15);
            this.xlblEdit.TabIndex = 31;
            this.xlblEdit.Text = "File name:";
            // 
            // xtxtFileName
            // 
            this.xtxtFileName.AvsRegistrationName = null;
            this.xtxtFileName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xtxtFileName.IsNumberOnly = false;
            this.xtxtFileName.IsSetPositionManual = false;
            this.xtxtFileName.Location = new System.Drawing.Point(6, 23);
            this.xtxtFileName.MaxLength = 210;
            this.xtxtFileName.Name = "xtxtFileName";
            this.xtxtFileName.Size = new System.Drawing.Size(301, 22);
            this.xtxtFileName.TabIndex = 3;
            ((Ralsanex.Kernos.Windows.Controls.XTextBox)(this.xtxtFileName)).TextInputManager = null;
            this.xtxtFileName.XKeyboardPosition = 0;
            this.xtxtFileName.YKeyboardPosition = 0;
            // 
            // xbtnSave
            // 
            this.xbtnSave.AvsRegistrationName = null;
            this.xbtnSave.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbtnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnSave.Location = new System.Drawing.Point(153, 49);
            this.xbtnSave.Name = "xbtnSave";
            this.xbtnSave.RepeatKeyboardClick = false;
            this.xbtnSave.RepeatMouseClick = false;
            this.xbtnSave.Size = new System.Drawing.Size(75, 32);
            this.xbtnSave.TabIndex = 1;
            this.xbtnSave.Text = "Save";
            this.xbtnSave.UseVisualStyleBackColor = true;
            this.xbtnSave.Click += new System.EventHandler(this.xbtnSave_Click);
            // 
            // xbtnCancel
            // 
            this.xbtnCancel.AvsRegistrationName = null;
            this.xbtnCancel.CausesValidation = false;
            this.xbtnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbtnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnCancel.Location = new System.Drawing.Point(232, 49);
            this.xbtnCancel.Name = "xbtnCancel";
            this.xbtnCancel.RepeatKeyboardClick = false;
            this.xbtnCancel.RepeatMouseClick = false;
            this.xbtnCancel.Size = new System.Drawing.Size(75, 32);
            this.xbtnCancel.TabIndex = 2;
            this.xbtnCancel.Text = "Cancel";
            this.xbtnCancel.UseVisualStyleBackColor = true;
            this.xbtnCancel.Click += new System.EventHandler(this.xbtnCancel_Click);
            // 
            // navigableZone
            // 
            this.navigableZone.CausesValidation = false;
            this.navigableZone.Controls.Add(this.xbtnCancel);
            this.navigableZone.Controls.Add(this.xbtnSave);
            this.navigableZone.Controls.Add(this.xtxtFileName);
            this.navigableZone.Controls.Add(this.xlblEdit);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.navigableZone.Location = new System.Drawing.Point(0, 0);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.Size = new System.Drawing.Size(310, 87);
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.TabIndex = 0;
            // 
            // FileNameModifyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigableZone);
            this.Name = "FileNameModifyView";
            this.Size = new System.Drawing.Size(310, 87);
            this.Load += new System.EventHandler(this.fileNameModifyView_Load);
            this.navigableZone.ResumeLayout(false);
            this.navigableZone.PerformLayout();
            this.ResumeLayout(false);

		}

        #endregion

        #region Private Field

        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblEdit;
        private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtFileName;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnSave;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnCancel;

        /// <summary>
        /// Presenter of FileNameModifyView.
        /// </summary>
        private Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterFileNameModify presenter;

        #endregion

        #region Public Field

        public string editFileName;
        #endregion


    }
}
