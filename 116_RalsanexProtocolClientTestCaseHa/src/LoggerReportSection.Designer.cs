using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public sealed class LoggerReportSection : ApplicationReportSection, ILoggerReportView
    {
        private IApplicationReportViewItemFactory m_factory;
        private readonly IList<int> m_columnsWidth;

        private IContainer components;
        private XRTable m_table;
        private XRTableRow m_headerRow;
        private XRTableCell m_headerID;
        private XRTableCell m_headerTime;
        private XRTableCell m_headerEvent;
        private XRTableCell m_headerDuration;
        private XRTableCell m_headerDetails;

        private List<ITableRowViewItem> TableRowViewItems { get; set; }

        public LoggerReportSection()
        {
            InitializeComponent();

            LoadStrings();

            m_columnsWidth = new List<int>() {m_headerID.Width, m_headerTime.Width, m_headerEvent.Width, m_headerDuration.Width, m_headerDetails.Width};

        }

        protected override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            m_factory = factory;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            if (TableRowViewItems != null)
            {
                TableRowViewItems.Clear();
            }
            TableRowViewItems = null;

            m_table.Rows.Clear();
        }

        private void CreateRowsViewItem(int numberOfRows)
        {
            m_table.SuspendLayout();
            TableRowViewItems = new List<ITableRowViewItem>(numberOfRows);

            for (int i = 1; i <= numberOfRows; i++)
            {
                var row = new XRTableRow();
                row.Width = m_headerRow.Width;
                m_table.Rows.Add(row);

                TableRowViewItems.Add(m_factory.CreateXRTableRowViewItem(m_table.Rows[i], m_columnsWidth));
            }
            m_table.PerformLayout();
        }

        private void LoadStrings()
        {
            m_headerID.Text = LanguageResources.ID;
            m_headerTime.Text = LanguageResources.Time;
            m_headerEvent.Text = LanguageResources.Event;
            m_headerDuration.Text = LanguageResources.Duration;
            m_headerDetails.Text = LanguageResources.Details;
        }

        public ITableRowViewItem GetTableRowViewItem(int index)
        {
            Guard.ThrowIfTrue(index >= TableRowViewItems.Count, new IndexOutOfRangeException("Index is out of range: " + index + " . There's only " + TableRowViewItems.Count + " rows."));

            return TableRowViewItems[index];
        }

        public int NumberOfRows
        {
            set { CreateRowsViewItem(value); }
        }

        public int DetailsColumnWidth
        {
            get { return m_headerDetails.Width; }
        }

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
            this.m_table = new DevExpress.XtraReports.UI.XRTable();
            this.m_headerRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_headerID = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_headerTime = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_headerEvent = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_headerDuration = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_headerDetails = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_table});
            this.m_detailBand.HeightF = 58.54167F;
            // 
            // m_table
            // 
            this.m_table.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10.00001F);
            this.m_table.Name = "m_table";
            this.m_table.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            this.m_table.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_headerRow});
            this.m_table.SizeF = new System.Drawing.SizeF(610F, 21F);
            this.m_table.StylePriority.UseTextAlignment = false;
            this.m_table.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_headerRow
            // 
            this.m_headerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_headerID,
            this.m_headerTime,
            this.m_headerEvent,
            this.m_headerDuration,
            this.m_headerDetails});
            this.m_headerRow.Name = "m_headerRow";
            this.m_headerRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_headerRow.StylePriority.UsePadding = false;
            this.m_headerRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.m_headerRow.Width = 610;
            // 
            // m_headerID
            // 
            this.m_headerID.Name = "m_headerID";
            this.m_headerID.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.m_headerID.StylePriority.UseTextAlignment = false;
            this.m_headerID.Text = "[ID]";
            this.m_headerID.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_headerID.Width = 40;
            // 
            // m_headerTime
            // 
            this.m_headerTime.Name = "m_headerTime";
            this.m_headerTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.m_headerTime.StylePriority.UseTextAlignment = false;
            this.m_headerTime.Text = "[Time]";
            this.m_headerTime.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_headerTime.Width = 135;
            // 
            // m_headerEvent
            // 
            this.m_headerEvent.Name = "m_headerEvent";
            this.m_headerEvent.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.m_headerEvent.StylePriority.UseTextAlignment = false;
            this.m_headerEvent.Text = "[Event]";
            this.m_headerEvent.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_headerEvent.Width = 160;
            // 
            // m_headerDuration
            // 
            this.m_headerDuration.Name = "m_headerDuration";
            this.m_headerDuration.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.m_headerDuration.StylePriority.UseTextAlignment = false;
            this.m_headerDuration.Text = "[Duration]";
            this.m_headerDuration.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_headerDuration.Width = 75;
            // 
            // m_headerDetails
            // 
            this.m_headerDetails.Name = "m_headerDetails";
            this.m_headerDetails.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.m_headerDetails.StylePriority.UseTextAlignment = false;
            this.m_headerDetails.Text = "[Details]";
            this.m_headerDetails.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_headerDetails.Width = 200;
            // 
            // LoggerReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
