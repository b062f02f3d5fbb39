/*
 * Report section that prints a DSN physical interface configuration for a single through setup in
 * the Tx direction, as a two-column table of termination, LBO, line coding and framing. The
 * constructor builds the table, creates one label/value control per setting and sets their titles.
 * The base class then calls the hooks that add the rows, wrap the cells in view items and unwrap
 * them. The four list properties expose each control's view item, and ValidateMapping limits the
 * section to DSN mappings.
 */
using System;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class ThroughDsnPhysicalInterfaceConfigurationReportSection :
        PhysicalInterfaceConfigurationReportSection,
        IThroughDsnPhysicalInterfaceConfigurationReportView
    {

        #region Fields

        /// <summary>
        /// Created once in the constructor. Each control supplies a Label and a Value cell that
        /// become one table row, plus the ListValueViewItem returned by the matching property
        /// below.
        /// </summary>
        private readonly GenericCellReportControl m_lineCodingReportControl;
        private readonly GenericCellReportControl m_terminationReportControl;
        private readonly GenericCellReportControl m_lboReportControl;
        private readonly GenericCellReportControl m_framingReportControl;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.XRTable m_table;

        #endregion

        #region Public Methods

        public ThroughDsnPhysicalInterfaceConfigurationReportSection()
            : base(Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
        {
            InitializeComponent();

            m_lineCodingReportControl = new GenericCellReportControl();
            m_terminationReportControl = new GenericCellReportControl();
            m_lboReportControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();

            // Must run after the four controls are created; before that, the fields it sets titles
            // on are null.
            LoadStrings();
        }

        #endregion

        #region Protected Methods

        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationReportViewItemFactory factory, DsnPdhMapping mapping)
        {
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
            m_terminationReportControl.WrapControlsInViewItems(factory);
            m_lboReportControl.WrapControlsInViewItems(factory);
            m_framingReportControl.WrapControlsInViewItems(factory);
        }

        protected override void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
            m_terminationReportControl.UnwrapControlsFromViewItems();
            m_lboReportControl.UnwrapControlsFromViewItems();
            m_framingReportControl.UnwrapControlsFromViewItems();
        }

        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            // Only mappings for which DsnPdhUtil.IsDsn returns true pass.
            return DsnPdhUtil.IsDsn(mapping);
        }

        #endregion

        #region IThroughDsnPhysicalInterfaceConfigurationReportView Members

        /// <summary>
        /// The four getters return the controls' list view items, which are the only part of each
        /// control this view interface exposes.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem LBO
        {
            get { return m_lboReportControl.ListValueViewItem; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem LineCoding
        {
            get { return m_lineCodingReportControl.ListValueViewItem; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem Termination
        {
            get { return m_terminationReportControl.ListValueViewItem; }
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem Framing
        {
            get { return m_framingReportControl.ListValueViewItem; }
        }

        #endregion

        #region Private Methods

        private void LoadStrings()
        {
            m_lineCodingReportControl.Title = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.LineCodingCaption;
            m_terminationReportControl.Title = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.TerminationCaption;
            m_lboReportControl.Title = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.LBOCaption;
            m_framingReportControl.Title = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.FramingCaption;
        }

        /// <summary>
        /// Rows appear in the order termination, LBO, line coding, framing, which differs from the
        /// field order. Each call appends four more rows and removes none. Suspending the detail
        /// band's layout lets all four rows go in before a single PerformLayout.
        /// </summary>
        protected override void OnPhysicalInterfaceAddSubControls(DsnPdhMapping mapping)
        {
            m_detailBand.SuspendLayout();

            AddDynamicControl(m_terminationReportControl);
            AddDynamicControl(m_lboReportControl);
            AddDynamicControl(m_lineCodingReportControl);
            AddDynamicControl(m_framingReportControl);

            m_detailBand.PerformLayout();
        }

        private void AddDynamicControl(GenericCellReportControl control)
        {
            // BeginInit and EndInit bracket the insertion, so the table defers its own updates
            // until the row and its cells are in place. Each row puts the label cell first and the
            // value cell second.
            System.ComponentModel.ISupportInitialize initTable = (System.ComponentModel.ISupportInitialize)(m_table);
            DevExpress.XtraReports.UI.XRTableRow tableRow = new DevExpress.XtraReports.UI.XRTableRow();

            initTable.BeginInit();
            tableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { control.Label, control.Value });
            m_table.Rows.Add(tableRow);
            initTable.EndInit();
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table starts at (10, 10) with a height of 25, so its bottom edge, 10 + 25 = 35,
        /// matches the detail band's HeightF of 35.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_table = new DevExpress.XtraReports.UI.XRTable();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // DetailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_table});
            this.m_detailBand.HeightF = 35F;
            // 
            // m_table
            // 
            this.m_table.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_table.Name = "m_table";
            this.m_table.SizeF = new System.Drawing.SizeF(560F, 25F);
            // 
            // ThroughDsnPhysicalInterfaceConfigurationReportSection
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
