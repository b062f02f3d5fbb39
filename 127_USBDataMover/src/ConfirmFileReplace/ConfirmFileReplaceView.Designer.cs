using System;

namespace USBDataMover.ConfirmFileReplace
{
    partial class ConfirmFileReplaceView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region disposer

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

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmFileReplaceView));
            this.label1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.label2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btNo = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btYesToAll = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btYes = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AvsRegistrationName = null;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AvsRegistrationName = null;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_btCancel
            // 
            this.m_btCancel.AvsRegistrationName = null;
            resources.ApplyResources(this.m_btCancel, "m_btCancel");
            this.m_btCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btCancel.Name = "m_btCancel";
            this.m_btCancel.RepeatKeyboardClick = false;
            this.m_btCancel.RepeatMouseClick = false;
            this.m_btCancel.UseVisualStyleBackColor = true;
            this.m_btCancel.Click += new System.EventHandler(this.m_btCancel_Click);
            // 
            // m_btNo
            // 
            this.m_btNo.AvsRegistrationName = null;
            resources.ApplyResources(this.m_btNo, "m_btNo");
            this.m_btNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btNo.Name = "m_btNo";
            this.m_btNo.RepeatKeyboardClick = false;
            this.m_btNo.RepeatMouseClick = false;
            this.m_btNo.UseVisualStyleBackColor = true;
            this.m_btNo.Click += new System.EventHandler(this.m_btNo_Click);
            // 
            // m_btYesToAll
            // 
            this.m_btYesToAll.AvsRegistrationName = null;
            resources.ApplyResources(this.m_btYesToAll, "m_btYesToAll");
            this.m_btYesToAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btYesToAll.Name = "m_btYesToAll";
            this.m_btYesToAll.RepeatKeyboardClick = false;
            this.m_btYesToAll.RepeatMouseClick = false;
            this.m_btYesToAll.UseVisualStyleBackColor = true;
            this.m_btYesToAll.Click += new System.EventHandler(this.m_btYesToAll_Click);
            
            // 
            // m_btYes
            // 
            this.m_btYes.AvsRegistrationName = null;
            resources.ApplyResources(this.m_btYes, "m_btYes");
            this.m_btYes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btYes.Name = "m_btYes";
            this.m_btYes.RepeatKeyboardClick = false;
            this.m_btYes.RepeatMouseClick = false;
            this.m_btYes.UseVisualStyleBackColor = true;
            this.m_btYes.Click += new System.EventHandler(this.m_btYes_Click);
            // 
            // ConfirmFileReplaceView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_btYes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_btNo);
            this.Controls.Add(this.m_btYesToAll);
            this.Controls.Add(this.m_btCancel);

            resources.ApplyResources(this, "$this");
            this.Name = "ConfirmFileReplaceView";
            this.ResumeLayout(false);
        }
        #endregion

        #region control variables

        Ralsanex.Kernos.Windows.Controls.XLabel label1;
        Ralsanex.Kernos.Windows.Controls.XLabel label2;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btCancel;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btNo;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btYesToAll;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btYes;
        #endregion
    }
}
