/*
 * Shows the log entries in a read-only two-column grid, with the last entry read at the top. On
 * load the page gets the settings service from its work context, subscribes to the service's
 * RefreshLoggerView event and fills the grid. Each raise of that event runs the same fill again.
 * The fill clears the rows, reads all entries and adds the date/time and operation of each
 * non-null one. Resizing the grid widens the operation column into the space the date column
 * leaves. Dispose removes the event subscription.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.UI;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.UI.Controls;

namespace Ralsanex.Platform.UpdateManager
{
    public partial class LoggerViews : Page
    {
        /// <summary>Index of this page in the view IDs of the form that hosts it.</summary>
        public const int LoggerPage = 1;

        IAppGlobalSettingService globalSettingService;

        public LoggerViews()
        {
            this.components = null;
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            // Turns sorting off for every column, overriding the Automatic mode set in
            // InitializeComponent, so it must run after that call; the grid then keeps the order
            // the fill produced.
            for (int dataGridCounter = 0; dataGridCounter < m_dataGridLogger.Columns.Count; dataGridCounter++)
            {
                this.m_dataGridLogger.Columns[dataGridCounter].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            globalSettingService = this.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            // The handler is added on each load and is removed in Dispose.
            globalSettingService.RefreshLoggerView += new EventHandler(globalSettingService_RefreshLoggerView);
            this.RefreshDataGridLogger();
            base.OnLoad(e);
        }

        private void globalSettingService_RefreshLoggerView(object sender, EventArgs e)
        {
            this.RefreshDataGridLogger();
        }

        public void RefreshDataGridLogger()
        {
            // Without this clear, each refresh would add another full copy of the entries.
            this.m_dataGridLogger.Rows.Clear();
            // Read the entries..
            LogInformation[] logEntries = LogEntry.LogInstance.ReadLogEntry();

            // Walks the array from its end, so for three entries the rows are entry 2, 1, 0. Null
            // slots are skipped, and an empty array leaves the grid empty.
            for (int index = (logEntries.Length - 1); index >= 0; index--)
            {
                if (logEntries[index] != null)
                {
                    this.m_dataGridLogger.Rows.Add(new object[] { logEntries[index].DateTime, logEntries[index].Operation });
                }
            }

        }

        private void m_dataGridLogger_Resize(object sender, EventArgs e)
        {
            try
            {
                // For example, a grid 859 wide with the date column at 87 gives the operation
                // column 859 - 87 - 10 = 762.
                this.m_operation.Width = this.m_dataGridLogger.Width - this.m_dateTime.Width - 10;
            }
            catch (Exception ex)
            {
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Method to dispose the objects used .
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The service is still null if the page was disposed without ever loading.
            if (disposing && (globalSettingService != null))
            {
                // A new delegate for the same method on this instance compares equal, so this
                // removes the handler added in OnLoad.
                globalSettingService.RefreshLoggerView -= new EventHandler(globalSettingService_RefreshLoggerView);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.m_dataGridLogger.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_dataGridLogger = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx();
            this.m_dateTime = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.m_operation = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridLogger)).BeginInit();
            this.SuspendLayout();
            // 
            // m_dataGridLogger
            // 
            this.m_dataGridLogger.AllowUserToAddRows = false;
            this.m_dataGridLogger.AllowUserToDeleteRows = false;
            this.m_dataGridLogger.AllowUserToResizeColumns = false;
            this.m_dataGridLogger.AllowUserToResizeRows = false;
            this.m_dataGridLogger.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_dataGridLogger.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.m_dataGridLogger.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dataGridLogger.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGridLogger.ColumnHeadersHeight = 32;
            this.m_dataGridLogger.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_dateTime,
            this.m_operation});
            this.m_dataGridLogger.ControlID = null;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGridLogger.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_dataGridLogger.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.m_dataGridLogger.Location = new System.Drawing.Point(12, 14);
            this.m_dataGridLogger.Name = "m_dataGridLogger";
            this.m_dataGridLogger.ReadOnly = true;
            this.m_dataGridLogger.RowHeadersVisible = false;
            this.m_dataGridLogger.RowHeadersWidth = 4;
            this.m_dataGridLogger.Size = new System.Drawing.Size(859, 439);
            this.m_dataGridLogger.TabIndex = 3;
            this.m_dataGridLogger.WaitForUpdate = false;
            this.m_dataGridLogger.WaitForUpdateTimeout = 1000;
            this.m_dataGridLogger.Resize += new System.EventHandler(this.m_dataGridLogger_Resize);
            // 
            // m_dateTime
            // 
            this.m_dateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_dateTime.DefaultCellStyle = dataGridViewCellStyle3;
            this.m_dateTime.FillWeight = 127.1574F;
            this.m_dateTime.HeaderText = global::Ralsanex.Platform.UpdateManager.Properties.Resources.LogView_DateTime;
            this.m_dateTime.MinimumWidth = 15;
            this.m_dateTime.Name = "m_dateTime";
            this.m_dateTime.ReadOnly = true;
            this.m_dateTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.m_dateTime.Width = 87;
            // 
            // m_operation
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_operation.DefaultCellStyle = dataGridViewCellStyle4;
            this.m_operation.HeaderText = global::Ralsanex.Platform.UpdateManager.Properties.Resources.LogView_Operation;
            this.m_operation.Name = "m_operation";
            this.m_operation.ReadOnly = true;
            this.m_operation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.m_operation.Width = 82;
            // 
            // LoggerViews
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_dataGridLogger);
            this.Name = "LoggerViews";
            this.Size = new System.Drawing.Size(885, 465);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridLogger)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DataGridViewEx m_dataGridLogger;
        private DataGridViewTextBoxColumnEx m_dateTime;
        private DataGridViewTextBoxColumnEx m_operation;
    }
}
