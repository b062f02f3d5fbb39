namespace Ralsanex.Catalog.Optical.Cuif.Views.Elements
{
    partial class ElementControl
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
            this.lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.lblDescription = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.btnExpand = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.btnRadio = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AvsRegistrationName = null;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "lblTitle";
            // 
            // lblDescription
            // 
            this.lblDescription.AvsRegistrationName = null;
            this.lblDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblDescription.Location = new System.Drawing.Point(4, 40);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(78, 20);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "lblDescription";
            // 
            // btnExpand
            // 
            this.btnExpand.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.btnExpand.AnimationFrameDuration = 100;
            this.btnExpand.AnimationOnClick = false;
            this.btnExpand.AvsRegistrationName = null;
            this.btnExpand.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnExpand.Location = new System.Drawing.Point(367, 0);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.NumberOfAnimationFrames = 10;
            this.btnExpand.RepeatKeyboardClick = false;
            this.btnExpand.RepeatMouseClick = false;
            this.btnExpand.Size = new System.Drawing.Size(33, 60);
            this.btnExpand.TabIndex = 2;
            this.btnExpand.Text = ">";
            this.btnExpand.UseVisualStyleBackColor = true;
            // 
            // btnRadio
            // 
            this.btnRadio.AvsRegistrationName = null;
            this.btnRadio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.btnRadio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnRadio.Location = new System.Drawing.Point(327, 3);
            this.btnRadio.Name = "btnRadio";
            this.btnRadio.Size = new System.Drawing.Size(22, 57);
            this.btnRadio.TabIndex = 3;
            this.btnRadio.TabStop = true;
            this.btnRadio.UseVisualStyleBackColor = true;
            // 
            // ElementControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnRadio);
            this.Controls.Add(this.btnExpand);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblTitle);
            this.Name = "ElementControl";
            this.Size = new System.Drawing.Size(400, 64);
            this.ResumeLayout(false);
        }

        #endregion

        private Kernos.Windows.Controls.XLabel lblTitle;
        private Kernos.Windows.Controls.XLabel lblDescription;
        private Kernos.Windows.Controls.XButton btnExpand;
        private Kernos.Windows.Controls.XRadioButton btnRadio;
    }
}
