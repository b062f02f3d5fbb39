using Ralsanex.FastReporter.Common.UI.Controls.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.JobValidator
{
	partial class JobValidatorSortedList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobValidatorSortedList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgdList = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRemove = new Ralsanex.FastReporter.Common.UI.Controls.BaseButton();
            this.btnAdd = new Ralsanex.FastReporter.Common.UI.Controls.BaseButton();
            this.tabLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgdList)).BeginInit();
            this.SuspendLayout();
            // 
            // tabLayoutPanel
            // 
            resources.ApplyResources(this.tabLayoutPanel, "tabLayoutPanel");
            this.tabLayoutPanel.Controls.Add(this.panel1, 0, 1);
            this.tabLayoutPanel.Controls.Add(this.dgdList, 0, 0);
            this.tabLayoutPanel.Name = "tabLayoutPanel";
            this.toolTip1.SetToolTip(this.tabLayoutPanel, resources.GetString("tabLayoutPanel.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnRemove, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAdd, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip1.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // dgdList
            // 
            resources.ApplyResources(this.dgdList, "dgdList");
            this.dgdList.AllowUserToAddRows = false;
            this.dgdList.AllowUserToDeleteRows = false;
            this.dgdList.AllowUserToResizeColumns = false;
            this.dgdList.AllowUserToResizeRows = false;
            this.dgdList.BackgroundColor = System.Drawing.Color.White;
            this.dgdList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgdList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgdList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgdList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgdList.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgdList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgdList.Name = "dgdList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgdList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgdList.RowHeadersVisible = false;
            this.dgdList.RowTemplate.Height = 18;
            this.dgdList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgdList.ShowCellToolTips = false;
            this.dgdList.StandardTab = true;
            this.toolTip1.SetToolTip(this.dgdList, resources.GetString("dgdList.ToolTip"));
            this.dgdList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgdList_CellContentClick);
            this.dgdList.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgdList_CellContentDoubleClick);
            this.dgdList.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgdList_CellMouseUp);
            this.dgdList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgdList_KeyDown);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.ForeColor = System.Drawing.SystemColors.Window;
            this.btnRemove.Image = global::Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.Del;
            this.btnRemove.Name = "btnRemove";
            this.toolTip1.SetToolTip(this.btnRemove, resources.GetString("btnRemove.ToolTip"));
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAdd.Image = global::Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.add;
            this.btnAdd.Name = "btnAdd";
            this.toolTip1.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // SortedList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(560, 347);
            this.Name = "SortedList";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tabLayoutPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgdList)).EndInit();
            this.ResumeLayout(false);

		}

		private System.Windows.Forms.TableLayoutPanel tabLayoutPanel;
		private System.Windows.Forms.DataGridView dgdList;
		private System.Windows.Forms.Panel panel1;
		private BaseButton btnRemove;
		private BaseButton btnAdd;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		#endregion
	}
}
