/*
 * Lays out a report section as a seven-row, two-column table of captions and values, puts
 * localized text into the captions, and hands selected cells to a presenter as text view items.
 * The constructor must build the layout before it replaces the designer's bracketed placeholder
 * captions. The base calls the wrap override to create the view items and the unwrap override to
 * drop them, so the public properties hold items only between those two calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using DevExpress.XtraReports.UI;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.Framework
{
    public class SystemInformationReportSection : ApplicationReportSection, ISystemInformationReportSectionView
    {
        public SystemInformationReportSection()
            : base()
        {
            // Creates every cell; LoadStrings would hit null fields if it ran first.
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Wraps all seven value cells plus the hardware revision and calibration date caption
        /// cells, so the presenter can dim or hide those two whole rows and not only their values.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            ProductName = factory.CreateXRLabelTextViewItem(m_tcProductNameValue);
            ModuleSoftVersion = factory.CreateXRLabelTextViewItem(m_tcVersionValue);
            ModuleId = factory.CreateXRLabelTextViewItem(m_tcModuleIdValue);
            SoftwareProductVersion = factory.CreateXRLabelTextViewItem(m_tcSoftProdVersionValue);

            AsmHardwareRevisionValue = factory.CreateXRLabelTextViewItem(m_tcAsmHrdwRevValue);
            AsmHardwareRevision = factory.CreateXRLabelTextViewItem(m_tcAsmHrdwRev);
            SerialNumber = factory.CreateXRLabelTextViewItem(m_tcSerialNoValue);
            CalibrationDateValue = factory.CreateXRLabelTextViewItem(m_tcCalibDateValue);
            CalibrationDate = factory.CreateXRLabelTextViewItem(m_tcCalibDate);
        }

        /// <summary>
        /// Sets every property the wrap override filled back to null, so reading one after this
        /// point yields null rather than a wrapper around a cell.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            ProductName = null;
            ModuleSoftVersion = null;
            ModuleId = null;
            SoftwareProductVersion = null;

            AsmHardwareRevisionValue = null;
            AsmHardwareRevision = null;
            SerialNumber = null;
            CalibrationDateValue = null;
            CalibrationDate = null;
        }

        public ITextViewItem ProductName { get; private set; }
        public ITextViewItem ModuleSoftVersion { get; private set; }
        public ITextViewItem ModuleId { get; private set; }
        public ITextViewItem SoftwareProductVersion { get; private set; }

        public ITextViewItem AsmHardwareRevisionValue { get; private set; }
        public ITextViewItem SerialNumber { get; private set; }
        public ITextViewItem CalibrationDateValue { get; private set; }

        public ITextViewItem AsmHardwareRevision { get; private set; }
        public ITextViewItem CalibrationDate { get; private set; }

        /// <summary>
        /// Overwrites placeholders such as [Product Name] with resource text: the product name from
        /// this framework's resources, the other six from the Core resources. Only the version
        /// caption goes through a format string, which appends a colon to the resource text.
        /// </summary>
        private void LoadStrings()
        {
            m_tcProductName.Text = LanguageResources.ProductName;
            m_tcVersion.Text = string.Format("{0}:", Ralsanex.Protocol.Application.Core.Properties.LanguageResources.Version);
            m_tcModuleId.Text = Ralsanex.Protocol.Application.Core.Properties.LanguageResources.ModuleID;
            m_tcSoftProdVersion.Text = Ralsanex.Protocol.Application.Core.Properties.LanguageResources.SoftwareProductVersion;

            m_tcAsmHrdwRev.Text = Ralsanex.Protocol.Application.Core.Properties.LanguageResources.HardwareAssemblyRevision;
            m_tcSerialNo.Text = Ralsanex.Protocol.Application.Core.Properties.LanguageResources.SerialNumber;
            m_tcCalibDate.Text = Ralsanex.Protocol.Application.Core.Properties.LanguageResources.CalibrationDate;
        }

        /// <summary>
        /// Disposes the component container only when called with disposing true and only if it is
        /// set, then always calls the base.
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
            this.m_tbSystemInfo = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcProductName = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcProductNameValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcVersion = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcVersionValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcModuleId = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcModuleIdValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcSoftProdVersion = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcSoftProdVersionValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcAsmHrdwRev = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcAsmHrdwRevValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcSerialNo = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcSerialNoValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcCalibDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcCalibDateValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSystemInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_tbSystemInfo});
            this.m_detailBand.HeightF = 175F;
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.m_xrlblSectionTitle.StylePriority.UseFont = false;
            // 
            // m_tbSystemInfo
            // 
            this.m_tbSystemInfo.LocationFloat = new DevExpress.Utils.PointFloat(36F, 0F);
            this.m_tbSystemInfo.Name = "m_tbSystemInfo";
            this.m_tbSystemInfo.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow2,
            this.xrTableRow3,
            this.xrTableRow4,
            this.xrTableRow5,
            this.xrTableRow6,
            this.xrTableRow7});
            this.m_tbSystemInfo.SizeF = new System.Drawing.SizeF(432.2917F, 175F);
            this.m_tbSystemInfo.StylePriority.UseTextAlignment = false;
            this.m_tbSystemInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcProductName,
            this.m_tcProductNameValue});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1;
            // 
            // m_tcProductName
            // 
            this.m_tcProductName.Name = "m_tcProductName";
            this.m_tcProductName.Text = "[Product Name]";
            this.m_tcProductName.Weight = 0.92839681107064086;
            // 
            // m_tcProductNameValue
            // 
            this.m_tcProductNameValue.Name = "m_tcProductNameValue";
            this.m_tcProductNameValue.Weight = 1.0716031889293591;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcVersion,
            this.m_tcVersionValue});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1;
            // 
            // m_tcVersion
            // 
            this.m_tcVersion.Name = "m_tcVersion";
            this.m_tcVersion.Text = "[Version]";
            this.m_tcVersion.Weight = 0.92839681107064086;
            // 
            // m_tcVersionValue
            // 
            this.m_tcVersionValue.Name = "m_tcVersionValue";
            this.m_tcVersionValue.Weight = 1.0716031889293591;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcModuleId,
            this.m_tcModuleIdValue});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1;
            // 
            // m_tcModuleId
            // 
            this.m_tcModuleId.Name = "m_tcModuleId";
            this.m_tcModuleId.Text = "[Module Id]";
            this.m_tcModuleId.Weight = 0.92839688166552196;
            // 
            // m_tcModuleIdValue
            // 
            this.m_tcModuleIdValue.Name = "m_tcModuleIdValue";
            this.m_tcModuleIdValue.Weight = 1.0716031183344779;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcSoftProdVersion,
            this.m_tcSoftProdVersionValue});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1;
            // 
            // m_tcSoftProdVersion
            // 
            this.m_tcSoftProdVersion.Name = "m_tcSoftProdVersion";
            this.m_tcSoftProdVersion.Text = "[Software Product Version]";
            this.m_tcSoftProdVersion.Weight = 0.92839681107064086;
            // 
            // m_tcSoftProdVersionValue
            // 
            this.m_tcSoftProdVersionValue.Name = "m_tcSoftProdVersionValue";
            this.m_tcSoftProdVersionValue.Weight = 1.0716031889293591;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcAsmHrdwRev,
            this.m_tcAsmHrdwRevValue});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1;
            // 
            // m_tcAsmHrdwRev
            // 
            this.m_tcAsmHrdwRev.Name = "m_tcAsmHrdwRev";
            this.m_tcAsmHrdwRev.Text = "[Assembly Hardware Revision]";
            this.m_tcAsmHrdwRev.Weight = 0.92839681107064086;
            // 
            // m_tcAsmHrdwRevValue
            // 
            this.m_tcAsmHrdwRevValue.Name = "m_tcAsmHrdwRevValue";
            this.m_tcAsmHrdwRevValue.Weight = 1.0716031889293591;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcSerialNo,
            this.m_tcSerialNoValue});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1;
            // 
            // m_tcSerialNo
            // 
            this.m_tcSerialNo.Name = "m_tcSerialNo";
            this.m_tcSerialNo.Text = "[Serial Number]";
            this.m_tcSerialNo.Weight = 0.92839681107064086;
            // 
            // m_tcSerialNoValue
            // 
            this.m_tcSerialNoValue.Name = "m_tcSerialNoValue";
            this.m_tcSerialNoValue.Weight = 1.0716031889293591;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcCalibDate,
            this.m_tcCalibDateValue});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 1;
            // 
            // m_tcCalibDate
            // 
            this.m_tcCalibDate.Name = "m_tcCalibDate";
            this.m_tcCalibDate.Text = "[Calibration Date]";
            this.m_tcCalibDate.Weight = 0.92839688166552196;
            // 
            // m_tcCalibDateValue
            // 
            this.m_tcCalibDateValue.Name = "m_tcCalibDateValue";
            this.m_tcCalibDateValue.Weight = 1.0716031183344779;
            // 
            // SystemInformationReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSystemInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        /// <summary>
        /// Cells ending in Value start empty and get data through the view items; the rest are
        /// captions. Caption cells weigh about 0.928 and value cells about 1.072, a total of 2, so
        /// captions take roughly 46 percent of the 432.29-wide table, and seven rows of weight 1
        /// split its 175 height into 25 each.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private XRTable m_tbSystemInfo;
        private XRTableRow xrTableRow1;
        private XRTableCell m_tcProductName;
        private XRTableCell m_tcProductNameValue;
        private XRTableRow xrTableRow2;
        private XRTableCell m_tcVersion;
        private XRTableCell m_tcVersionValue;
        private XRTableRow xrTableRow3;
        private XRTableCell m_tcModuleId;
        private XRTableCell m_tcModuleIdValue;
        private XRTableRow xrTableRow4;
        private XRTableCell m_tcSoftProdVersion;
        private XRTableCell m_tcSoftProdVersionValue;
        private XRTableRow xrTableRow5;
        private XRTableCell m_tcAsmHrdwRev;
        private XRTableCell m_tcAsmHrdwRevValue;
        private XRTableRow xrTableRow6;
        private XRTableCell m_tcSerialNo;
        private XRTableCell m_tcSerialNoValue;
        private XRTableRow xrTableRow7;
        private XRTableCell m_tcCalibDate;
        private XRTableCell m_tcCalibDateValue;
    }
}
