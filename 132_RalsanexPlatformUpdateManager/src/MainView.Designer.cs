using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.UI.Controls;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Platform.UpdateManager
{
    partial class MainView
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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.m_dataGridClientArea = new DataGridViewEx();
            this.m_tmrDefaultLocationMonitor = new System.Windows.Forms.Timer(this.components);
            this.m_timerInitializeView = new System.Windows.Forms.Timer(this.components);
            this.m_lblCurrentlyInstalledProducts = new XLabel();
            this.m_lblCurrentBaseline = new XLabel();
            this.m_lblCurrentToolbox = new XLabel();
            this.m_productName = new DataGridViewTextBoxColumnEx();
            this.m_productVersion = new DataGridViewTextBoxColumnEx();
            this.m_updateReadyIcon = new DataGridViewImageColumnEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridClientArea)).BeginInit();
            this.SuspendLayout();
            // 
            // m_dataGridClientArea
            // 
            this.m_dataGridClientArea.AllowUserToAddRows = false;
            this.m_dataGridClientArea.AllowUserToDeleteRows = false;
            this.m_dataGridClientArea.AllowUserToResizeRows = false;
            this.m_dataGridClientArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_dataGridClientArea.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dataGridClientArea.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGridClientArea.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGridClientArea.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridClientArea.Columns.AddRange(
                new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewColumnEx[]{this.m_productName,
                                                                                    this.m_productVersion,
                                                                                    this.m_updateReadyIcon });
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGridClientArea.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_dataGridClientArea.Location = new System.Drawing.Point(14, 74);
            this.m_dataGridClientArea.Name = "m_dataGridClientArea";
            this.m_dataGridClientArea.ReadOnly = true;
            this.m_dataGridClientArea.RowHeadersVisible = false;
            this.m_dataGridClientArea.RowHeadersWidth = 4;
            this.m_dataGridClientArea.RowTemplate.DividerHeight = 1;
            this.m_dataGridClientArea.RowTemplate.Height = 26;
            this.m_dataGridClientArea.RowTemplate.ReadOnly = true;
            this.m_dataGridClientArea.Size = new System.Drawing.Size(626, 182);
            this.m_dataGridClientArea.TabIndex = 0;
            // 
            // m_tmrDefaultLocationMonitor
            // 
            this.m_tmrDefaultLocationMonitor.Interval = 20000;
            this.m_tmrDefaultLocationMonitor.Tick += new System.EventHandler(this.m_tmrDefaultLocationMonitor_Tick);
            // 
            // m_timerInitializeView
            // 
            this.m_timerInitializeView.Interval = 5;
            this.m_timerInitializeView.Tick += new System.EventHandler(this.m_timerInitializeView_Tick);
            // 
            // m_lblCurrentlyInstalledProducts
            // 
            this.m_lblCurrentlyInstalledProducts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCurrentlyInstalledProducts.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lblCurrentlyInstalledProducts.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCurrentlyInstalledProducts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCurrentlyInstalledProducts.Location = new System.Drawing.Point(0, 0);
            this.m_lblCurrentlyInstalledProducts.Name = "m_lblCurrentlyInstalledProducts";
            this.m_lblCurrentlyInstalledProducts.Padding = new System.Windows.Forms.Padding(10);
            this.m_lblCurrentlyInstalledProducts.Size = new System.Drawing.Size(655, 42);
            this.m_lblCurrentlyInstalledProducts.TabIndex = 1;
            this.m_lblCurrentlyInstalledProducts.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.General_Title;
            this.m_lblCurrentlyInstalledProducts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCurrentBaseline
            // 
            this.m_lblCurrentBaseline.AutoSize = true;
            this.m_lblCurrentBaseline.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCurrentBaseline.Location = new System.Drawing.Point(15, 54);
            this.m_lblCurrentBaseline.Name = "m_lblCurrentBaseline";
            this.m_lblCurrentBaseline.Size = new System.Drawing.Size(111, 16);
            this.m_lblCurrentBaseline.TabIndex = 2;
            this.m_lblCurrentBaseline.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.MainView_CurrentBaseline;
            this.m_lblCurrentBaseline.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_lblCurrentToolbox.Location = new System.Drawing.Point(127, 54);
            this.m_lblCurrentToolbox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCurrentToolbox.Name = "m_lblCurrentToolbox";
            this.m_lblCurrentToolbox.Visible = true;
            this.m_lblCurrentToolbox.Size = new System.Drawing.Size(133, 20);
            this.m_lblCurrentToolbox.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // m_productName
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_productName.DefaultCellStyle = dataGridViewCellStyle3;
            this.m_productName.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.General_ProductName;
            this.m_productName.Name = "m_productName";
            this.m_productName.ReadOnly = true;
            // 
            // m_productVersion
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_productVersion.DefaultCellStyle = dataGridViewCellStyle4;
            this.m_productVersion.FillWeight = 30F;
            this.m_productVersion.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.General_Version;
            this.m_productVersion.Name = "m_productVersion";
            this.m_productVersion.ReadOnly = true;
            // 
            // m_updateReadyIcon
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = ((object)(null));
            this.m_updateReadyIcon.DefaultCellStyle = dataGridViewCellStyle5;
            this.m_updateReadyIcon.FillWeight = 30F;
            this.m_updateReadyIcon.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.General_UpdateStatus;
            this.m_updateReadyIcon.Name = "m_updateReadyIcon";
            this.m_updateReadyIcon.ReadOnly = true;
            this.m_updateReadyIcon.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.m_updateReadyIcon.Width = 125;
            this.m_updateReadyIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MainView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblCurrentToolbox);
            this.Controls.Add(this.m_lblCurrentBaseline);
            this.Controls.Add(this.m_lblCurrentlyInstalledProducts);
            this.Controls.Add(this.m_dataGridClientArea);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 33);
            this.Name = "MainView";
            this.Size = new System.Drawing.Size(655, 270);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridClientArea)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private DataGridViewEx m_dataGridClientArea;
        private XLabel m_lblCurrentlyInstalledProducts;
        private XLabel m_lblCurrentBaseline;
        private XLabel m_lblCurrentToolbox;
        private Timer m_tmrDefaultLocationMonitor;
        private Timer m_timerInitializeView;
        private DataGridViewTextBoxColumnEx m_productName;
        private DataGridViewTextBoxColumnEx m_productVersion;
        private DataGridViewImageColumnEx m_updateReadyIcon;
        #endregion
    }
}
