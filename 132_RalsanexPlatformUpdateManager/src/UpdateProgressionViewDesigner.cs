/*
 * Lays out the progress page: a header label, a status label, a read-only grid and a timer that
 * starts the update run.
 */
namespace Ralsanex.Platform.UpdateManager;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Kernos.Licensing;




using Kernos.UI.Framework;
using Kernos.UI.Framework.Controls;
using Ralsanex.Platform.UpdateManager.UI.Controls;
using Ralsanex.Kernos.Windows.Controls;

partial class UpdateProgressionView
{
    #region Component designer generated code
    private System.ComponentModel.IContainer components;

    private XLabel m_labelInstallation;
    private XLabel m_lblViewHeader;

    /// <summary>
    /// The page code addresses cells by index: 0 is the name, 1 the version, 2 the status text and
    /// 3 the status image, matching the order in which the columns are added.
    /// </summary>
    private DataGridViewEx m_dataGridUpdateProgression;
    /// <summary>
    /// The timer is enabled in InitializeComponent with a 2500 ms interval, so the run begins about
    /// 2.5 seconds after the page is built. m_timer_Tick turns it off on the first tick.
    /// </summary>
    private Timer m_timer;
    private DataGridViewImageColumnEx m_Status;
    private DataGridViewTextBoxColumnEx m_ProductName;
    private DataGridViewTextBoxColumnEx m_ProductVersion;
    private DataGridViewTextBoxColumnEx m_StatusText;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(Boolean disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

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
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        this.m_labelInstallation = new Ralsanex.Kernos.Windows.Controls.XLabel();
        this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
        this.m_dataGridUpdateProgression = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx();
        this.m_timer = new System.Windows.Forms.Timer(this.components);
        this.m_ProductName = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
        this.m_ProductVersion = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
        this.m_StatusText = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
        this.m_Status = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx();
        ((System.ComponentModel.ISupportInitialize)(this.m_dataGridUpdateProgression)).BeginInit();
        this.SuspendLayout();
        // 
        // m_labelInstallation
        // 
        this.m_labelInstallation.AutoSize = true;
        this.m_labelInstallation.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_labelInstallation.Location = new System.Drawing.Point(149, 211);
        this.m_labelInstallation.Name = "m_labelInstallation";
        this.m_labelInstallation.Size = new System.Drawing.Size(139, 19);
        this.m_labelInstallation.TabIndex = 1;
        this.m_labelInstallation.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_ReadytoInstall;
        // 
        // m_lblViewHeader
        // 
        this.m_lblViewHeader.AutoSize = true;
        this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
        this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.m_lblViewHeader.Location = new System.Drawing.Point(5, 9);
        this.m_lblViewHeader.Name = "m_lblViewHeader";
        this.m_lblViewHeader.Size = new System.Drawing.Size(74, 9);
        this.m_lblViewHeader.TabIndex = 9;
        this.m_lblViewHeader.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_Progression;
        // 
        // m_dataGridUpdateProgression
        // 
        this.m_dataGridUpdateProgression.AllowUserToAddRows = false;
        this.m_dataGridUpdateProgression.AllowUserToDeleteRows = false;
        this.m_dataGridUpdateProgression.AllowUserToResizeColumns = false;
        this.m_dataGridUpdateProgression.AllowUserToResizeRows = false;
        this.m_dataGridUpdateProgression.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.m_dataGridUpdateProgression.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
        this.m_dataGridUpdateProgression.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dataGridUpdateProgression.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.m_dataGridUpdateProgression.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dataGridUpdateProgression.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_ProductName,
            this.m_ProductVersion,
            this.m_StatusText,
            this.m_Status});
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2);
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_dataGridUpdateProgression.DefaultCellStyle = dataGridViewCellStyle2;
        this.m_dataGridUpdateProgression.ImeMode = System.Windows.Forms.ImeMode.Off;
        this.m_dataGridUpdateProgression.Location = new System.Drawing.Point(7, 35);
        this.m_dataGridUpdateProgression.Name = "m_dataGridUpdateProgression";
        this.m_dataGridUpdateProgression.ReadOnly = true;
        dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dataGridUpdateProgression.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
        this.m_dataGridUpdateProgression.RowHeadersVisible = false;
        this.m_dataGridUpdateProgression.RowHeadersWidth = 4;
        this.m_dataGridUpdateProgression.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
        this.m_dataGridUpdateProgression.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
        this.m_dataGridUpdateProgression.RowTemplate.ReadOnly = true;
        this.m_dataGridUpdateProgression.Size = new System.Drawing.Size(485, 221);
        this.m_dataGridUpdateProgression.TabIndex = 10;
        // 
        // m_timer
        // 
        this.m_timer.Interval = 2500;
        this.m_timer.Tick += new System.EventHandler(this.m_timer_Tick);
        this.m_timer.Enabled = true;
        // 
        // m_ProductName
        // 
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        this.m_ProductName.DefaultCellStyle = dataGridViewCellStyle3;
        this.m_ProductName.FillWeight = 127.1574F;
        this.m_ProductName.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.General_ProductName;
        this.m_ProductName.Name = "m_ProductName";
        this.m_ProductName.ReadOnly = true;
        this.m_ProductName.Width = 200;
        // 
        // m_ProductVersion
        // 
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        this.m_ProductVersion.DefaultCellStyle = dataGridViewCellStyle4;
        this.m_ProductVersion.FillWeight = 127.1574F;
        this.m_ProductVersion.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.General_Version;
        this.m_ProductVersion.Name = "m_ProductVersion";
        this.m_ProductVersion.ReadOnly = true;
        this.m_ProductVersion.Width = 72;
        // 
        // m_StatusText
        // 
        this.m_StatusText.Name = "m_StatusText";
        this.m_StatusText.ReadOnly = true;
        this.m_StatusText.Width = 134;
        // 
        // m_Status
        // 
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle5.NullValue = null;
        this.m_Status.DefaultCellStyle = dataGridViewCellStyle5;
        this.m_Status.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_Status;
        this.m_Status.Name = "m_Status";
        this.m_Status.ReadOnly = true;
        this.m_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.m_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        this.m_Status.Width = 50;
        this.m_Status.Resizable = DataGridViewTriState.False;
        // 
        // UpdateProgressionView
        // 
        this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
        this.Controls.Add(this.m_dataGridUpdateProgression);
        this.Controls.Add(this.m_lblViewHeader);
        this.Controls.Add(this.m_labelInstallation);
        this.Name = "UpdateProgressionView";
        this.Size = new System.Drawing.Size(500, 265);
        ((System.ComponentModel.ISupportInitialize)(this.m_dataGridUpdateProgression)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
