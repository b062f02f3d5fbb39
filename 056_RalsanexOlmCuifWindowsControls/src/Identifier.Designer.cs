namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    partial class Identifier
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnldGridViewIdentifier;
        private System.Windows.Forms.ContextMenuStrip contextmenuIdentifier;
        private System.Windows.Forms.DataGridView dgridviewCustomIdentifier;
        private System.Windows.Forms.ComboBox cboIdentifiers;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnldGridViewIdentifier = new System.Windows.Forms.Panel();
            this.cboIdentifiers = new System.Windows.Forms.ComboBox();
            this.dgridviewCustomIdentifier = new System.Windows.Forms.DataGridView();
            this.contextmenuIdentifier = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnldGridViewIdentifier.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgridviewCustomIdentifier)).BeginInit();
            this.SuspendLayout();
            // 
            // pnldGridViewIdentifier
            // 
            this.pnldGridViewIdentifier.Controls.Add(this.cboIdentifiers);
            this.pnldGridViewIdentifier.Controls.Add(this.dgridviewCustomIdentifier);
            this.pnldGridViewIdentifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnldGridViewIdentifier.Location = new System.Drawing.Point(0, 0);
            this.pnldGridViewIdentifier.Name = "pnldGridViewIdentifier";
            this.pnldGridViewIdentifier.Size = new System.Drawing.Size(561, 134);
            this.pnldGridViewIdentifier.TabIndex = 2;
            // 
            // cboIdentifiers
            // 
            this.cboIdentifiers.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboIdentifiers.ItemHeight = 14;
            this.cboIdentifiers.Location = new System.Drawing.Point(16, 12);
            this.cboIdentifiers.MaxDropDownItems = 9;
            this.cboIdentifiers.Name = "cboIdentifiers";
            this.cboIdentifiers.Size = new System.Drawing.Size(100, 22);
            this.cboIdentifiers.TabIndex = 9;
            this.cboIdentifiers.Visible = false;
            // 
            // dgridviewCustomIdentifier
            // 
            this.dgridviewCustomIdentifier.AllowUserToAddRows = false;
            this.dgridviewCustomIdentifier.AllowUserToResizeColumns = false;
            this.dgridviewCustomIdentifier.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgridviewCustomIdentifier.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgridviewCustomIdentifier.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgridviewCustomIdentifier.ColumnHeadersHeight = 22;
            this.dgridviewCustomIdentifier.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgridviewCustomIdentifier.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgridviewCustomIdentifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgridviewCustomIdentifier.Location = new System.Drawing.Point(0, 0);
            this.dgridviewCustomIdentifier.MultiSelect = false;
            this.dgridviewCustomIdentifier.Name = "dgridviewCustomIdentifier";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgridviewCustomIdentifier.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgridviewCustomIdentifier.RowHeadersVisible = false;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgridviewCustomIdentifier.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgridviewCustomIdentifier.Size = new System.Drawing.Size(561, 134);
            this.dgridviewCustomIdentifier.TabIndex = 0;
            // 
            // contextmenuIdentifier
            // 
            this.contextmenuIdentifier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.contextmenuIdentifier.Name = "contextmenuIdentifier";
            this.contextmenuIdentifier.Size = new System.Drawing.Size(61, 4);
            // 
            // Identifier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.pnldGridViewIdentifier);
            this.Name = "Identifier";
            this.Size = new System.Drawing.Size(561, 134);
            this.pnldGridViewIdentifier.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgridviewCustomIdentifier)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
