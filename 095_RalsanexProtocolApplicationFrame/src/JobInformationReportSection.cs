/*
 * Lays out job information in a report as a DevExpress XtraReports table with six caption/value
 * rows. The constructor builds the table, then replaces the designer captions with localized
 * LanguageResources strings. When the base class wraps controls, the six value cells are exposed
 * as ITextViewItem properties that a presenter writes to. Unwrapping sets those properties back to
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework.Attributes;
using Ralsanex.Protocol.Application.Framework.Properties;

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// Test Record JobSection view class.
    /// </summary>
    public class JobInformationReportSection : ApplicationReportSection, IJobInformationReportView
    {
        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private XRTable m_jobInfoTable;
        private XRTableRow m_jobIdRow;
        private XRTableCell m_jobIdCell;
        private XRTableCell m_jobIdCellValue;
        private XRTableRow m_circuitIdRow;
        private XRTableCell m_circuitIdCell;
        private XRTableCell m_circuitIdCellValue;
        private XRTableRow m_contractorNameRow;
        private XRTableCell m_contractorNameCell;
        private XRTableCell m_contractorNameCellValue;
        private XRTableRow m_customerNameRow;
        private XRTableCell m_customerNameCell;
        private XRTableCell m_customerNameCellValue;
        private XRTableRow m_operatorNameRow;
        private XRTableCell m_operatorNameCell;
        private XRTableCell m_operatorNameCellValue;
        private XRTableRow m_commentRow;
        private XRTableCell m_commentCell;
        private XRTableCell m_commentCellValue;

        
        /// <summary>
        /// Constructor of the Test Record Job Section.
        /// </summary>
        public JobInformationReportSection()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the caption cells whose bracketed
            // designer text is overwritten here.
            LoadStrings();
        }

        private void LoadStrings()
        {
            m_jobIdCell.Text = LanguageResources.JobID;
            m_circuitIdCell.Text = LanguageResources.CircuitID;
            m_contractorNameCell.Text = LanguageResources.ContractorName;
            m_customerNameCell.Text = LanguageResources.CustomerName;
            m_operatorNameCell.Text = LanguageResources.OperatorName;
            m_commentCell.Text = LanguageResources.Comment;
        }

        #region IJobInformationReportView Members

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Only the value cells are wrapped; caption cells keep their localized text and are
            // not exposed.
            JobID = factory.CreateXRLabelTextViewItem(m_jobIdCellValue);
            CircuitID = factory.CreateXRLabelTextViewItem(m_circuitIdCellValue);
            ContractorName = factory.CreateXRLabelTextViewItem(m_contractorNameCellValue);
            CustomerName = factory.CreateXRLabelTextViewItem(m_customerNameCellValue);
            OperatorName = factory.CreateXRLabelTextViewItem(m_operatorNameCellValue);
            Comment = factory.CreateXRLabelTextViewItem(m_commentCellValue);
        }


        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // The properties stay null until the next wrap.
            JobID = null;
            CircuitID = null;
            ContractorName = null;
            CustomerName = null;
            OperatorName = null;
            Comment = null;
        }

        /// <summary>
        /// The private setters mean only the wrap and unwrap overrides change these items.
        /// </summary>
        public ITextViewItem JobID { get; private set; }
        public ITextViewItem CircuitID { get; private set; }
        public ITextViewItem ContractorName { get; private set; }
        public ITextViewItem CustomerName { get; private set; }
        public ITextViewItem OperatorName { get; private set; }
        public ITextViewItem Comment { get; private set; }        

        #endregion

        /// <summary>
        /// Disposes the component container before the base report disposal.
        /// </summary>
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
            this.m_jobInfoTable = new DevExpress.XtraReports.UI.XRTable();
            this.m_jobIdRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_jobIdCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_jobIdCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_circuitIdRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_circuitIdCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_circuitIdCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_contractorNameRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_contractorNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_contractorNameCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_customerNameRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_customerNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_customerNameCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_operatorNameRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_operatorNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_operatorNameCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_commentRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_commentCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_commentCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_jobInfoTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_jobInfoTable});
            this.m_detailBand.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.m_detailBand.HeightF = 150F;
            this.m_detailBand.StylePriority.UseFont = false;
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_xrlblSectionTitle.StylePriority.UseBackColor = false;
            this.m_xrlblSectionTitle.StylePriority.UseBorderColor = false;
            this.m_xrlblSectionTitle.StylePriority.UseBorderDashStyle = false;
            this.m_xrlblSectionTitle.StylePriority.UseFont = false;
            this.m_xrlblSectionTitle.StylePriority.UseForeColor = false;
            this.m_xrlblSectionTitle.StylePriority.UsePadding = false;
            this.m_xrlblSectionTitle.StylePriority.UseTextAlignment = false;
            // 
            // m_jobInfoTable
            // 
            this.m_jobInfoTable.LocationFloat = new DevExpress.Utils.PointFloat(36F, 0F);
            this.m_jobInfoTable.Name = "m_jobInfoTable";
            this.m_jobInfoTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_jobIdRow,
            this.m_circuitIdRow,
            this.m_contractorNameRow,
            this.m_customerNameRow,
            this.m_operatorNameRow,
            this.m_commentRow});
            this.m_jobInfoTable.SizeF = new System.Drawing.SizeF(560F, 150F);
            this.m_jobInfoTable.StylePriority.UseTextAlignment = false;
            this.m_jobInfoTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // m_jobIdRow
            // 
            this.m_jobIdRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_jobIdCell,
            this.m_jobIdCellValue});
            this.m_jobIdRow.Name = "m_jobIdRow";
            this.m_jobIdRow.Weight = 1;
            // 
            // m_jobIdCell
            // 
            this.m_jobIdCell.Name = "m_jobIdCell";
            this.m_jobIdCell.Text = "[Job Id]";
            this.m_jobIdCell.Weight = 0.7605634067976594;
            // 
            // m_jobIdCellValue
            // 
            this.m_jobIdCellValue.Name = "m_jobIdCellValue";
            this.m_jobIdCellValue.Text = "[Job Id Value]";
            this.m_jobIdCellValue.Weight = 2.2394365932023406;
            // 
            // m_circuitIdRow
            // 
            this.m_circuitIdRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_circuitIdCell,
            this.m_circuitIdCellValue});
            this.m_circuitIdRow.Name = "m_circuitIdRow";
            this.m_circuitIdRow.Weight = 1;
            // 
            // m_circuitIdCell
            // 
            this.m_circuitIdCell.Name = "m_circuitIdCell";
            this.m_circuitIdCell.Text = "[Circuit Id]";
            this.m_circuitIdCell.Weight = 0.7605634067976594;
            // 
            // m_circuitIdCellValue
            // 
            this.m_circuitIdCellValue.Name = "m_circuitIdCellValue";
            this.m_circuitIdCellValue.Text = "Circuit Id Value]";
            this.m_circuitIdCellValue.Weight = 2.2394365932023406;
            // 
            // m_contractorNameRow
            // 
            this.m_contractorNameRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_contractorNameCell,
            this.m_contractorNameCellValue});
            this.m_contractorNameRow.Name = "m_contractorNameRow";
            this.m_contractorNameRow.Weight = 1;
            // 
            // m_contractorNameCell
            // 
            this.m_contractorNameCell.Name = "m_contractorNameCell";
            this.m_contractorNameCell.Text = "[Contractor Name]";
            this.m_contractorNameCell.Weight = 0.7605634067976594;
            // 
            // m_contractorNameCellValue
            // 
            this.m_contractorNameCellValue.Name = "m_contractorNameCellValue";
            this.m_contractorNameCellValue.Text = "[Contractor Name Value]";
            this.m_contractorNameCellValue.Weight = 2.2394365932023406;
            // 
            // m_customerNameRow
            // 
            this.m_customerNameRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_customerNameCell,
            this.m_customerNameCellValue});
            this.m_customerNameRow.Name = "m_customerNameRow";
            this.m_customerNameRow.Weight = 1;
            // 
            // m_customerNameCell
            // 
            this.m_customerNameCell.Name = "m_customerNameCell";
            this.m_customerNameCell.Text = "[Customer Name]";
            this.m_customerNameCell.Weight = 0.7605634067976594;
            // 
            // m_customerNameCellValue
            // 
            this.m_customerNameCellValue.Name = "m_customerNameCellValue";
            this.m_customerNameCellValue.Text = "[Customer Name Value]";
            this.m_customerNameCellValue.Weight = 2.2394365932023406;
            // 
            // m_operatorNameRow
            // 
            this.m_operatorNameRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_operatorNameCell,
            this.m_operatorNameCellValue});
            this.m_operatorNameRow.Name = "m_operatorNameRow";
            this.m_operatorNameRow.Weight = 1;
            // 
            // m_operatorNameCell
            // 
            this.m_operatorNameCell.Name = "m_operatorNameCell";
            this.m_operatorNameCell.Text = "[Ooperator Name]";
            this.m_operatorNameCell.Weight = 0.7605634067976594;
            // 
            // m_operatorNameCellValue
            // 
            this.m_operatorNameCellValue.Name = "m_operatorNameCellValue";
            this.m_operatorNameCellValue.Text = "[Operator Name Value]";
            this.m_operatorNameCellValue.Weight = 2.2394365932023406;
            // 
            // m_commentRow
            // 
            this.m_commentRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_commentCell,
            this.m_commentCellValue});
            this.m_commentRow.Name = "m_commentRow";
            this.m_commentRow.Weight = 1;
            // 
            // m_commentCell
            // 
            this.m_commentCell.Name = "m_commentCell";
            this.m_commentCell.Text = "[Commentl]";
            this.m_commentCell.Weight = 0.7605634067976594;
            // 
            // m_commentCellValue
            // 
            this.m_commentCellValue.Name = "m_commentCellValue";
            this.m_commentCellValue.Text = "[Comment Value]";
            this.m_commentCellValue.Weight = 2.2394365932023406;
            // 
            // JobInformationReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_jobInfoTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

      
        #endregion
    }
}
