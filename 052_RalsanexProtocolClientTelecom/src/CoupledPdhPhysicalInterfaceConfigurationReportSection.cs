/*
 * Lays out a transmit, single-port report section for coupled PDH physical interfaces, showing
 * termination, line coding and, for E1, E2 and E3 mappings, framing as label/value rows in one
 * table. The base Mapping setter calls ValidateMapping and runs OnPhysicalInterfaceAddSubControls
 * only for PDH mappings; that method appends the rows. An E0 fractional control is created with
 * the layout but sits in the detail band only while AddE0Section is set to true. The three list
 * view items and the E0 view are exposed for a presenter to fill, and all four controls are
 * wrapped in and unwrapped from view items together.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class CoupledPdhPhysicalInterfaceConfigurationReportSection : PhysicalInterfaceConfigurationReportSection, ICoupledPdhPhysicalInterfaceConfigurationReportView
    {
        private readonly GenericCellReportControl m_lineCodingReportControl;
        private readonly GenericCellReportControl m_terminationReportControl;
        private readonly GenericCellReportControl m_framingReportControl;
        private IContainer components;
        private E0FractionalConfigurationReportCtrl m_e0ConfigCtrl;
        private XRTable m_table;

        /// <summary>
        /// InitializeComponent must run first because it creates m_table and m_e0ConfigCtrl;
        /// LoadStrings must run after the three cell controls exist, because it sets their titles.
        /// </summary>
        public CoupledPdhPhysicalInterfaceConfigurationReportSection()
            : base(Instrument.FrameworkTypes.TestSetup.Topology.SinglePort, TransmissionDirection.Tx)
        {
            InitializeComponent();
            m_lineCodingReportControl = new GenericCellReportControl();
            m_terminationReportControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();
            LoadStrings();
        }

        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationReportViewItemFactory factory, DsnPdhMapping mapping)
        {
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
            m_terminationReportControl.WrapControlsInViewItems(factory);
            m_framingReportControl.WrapControlsInViewItems(factory);
            // The E0 control is wrapped even while it is not in the detail band.
            m_e0ConfigCtrl.WrapControlsInViewItems(factory);
        }

        protected override void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
            m_terminationReportControl.UnwrapControlsFromViewItems();
            m_framingReportControl.UnwrapControlsFromViewItems();
            m_e0ConfigCtrl.UnwrapControlsFromViewItems();
        }

        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            // Limits sub-control creation to PDH mappings; for any other mapping the base setter
            // stores the mapping but adds no rows.
            return DsnPdhUtil.IsPdh(mapping);
        }
        
        #region ICoupledPdhPhysicalInterfaceConfigurationReportView Members

        public IListViewItem LineCoding
        {
            get { return m_lineCodingReportControl.ListValueViewItem; }
        }

        public IListViewItem Termination
        {
            get { return m_terminationReportControl.ListValueViewItem; }
        }


        public IListViewItem Framing
        {
            get { return m_framingReportControl.ListValueViewItem; }
        }

        public bool AddE0Section
        {
            set
            {
                if (value && !this.m_detailBand.Controls.Contains(m_e0ConfigCtrl))
                {
                    // True adds the E0 control to the band once; false removes it.
                    this.m_detailBand.Controls.AddRange(new XRControl[] { m_e0ConfigCtrl });
                }
                else if (!value && this.m_detailBand.Controls.Contains(m_e0ConfigCtrl))
                {
                    this.m_detailBand.Controls.Remove(m_e0ConfigCtrl);
                }
            }
        }

        public IE0FractionalConfigurationReportView E0FractionalConfigurationReportView
        {
            get { return m_e0ConfigCtrl; }
        }
        #endregion
        
        private void LoadStrings()
        {
            m_lineCodingReportControl.Title = LanguageResources.LineCodingCaption;
            m_terminationReportControl.Title = LanguageResources.TerminationCaption;
            m_framingReportControl.Title = LanguageResources.FramingCaption;
        }

        protected override void OnPhysicalInterfaceAddSubControls(DsnPdhMapping mapping)
        {
            // Termination is added before line coding, so it is the first row; framing follows as
            // a third row only for E1, E2 and E3.
            AddDynamicControl(m_terminationReportControl);
            AddDynamicControl(m_lineCodingReportControl);
            switch (mapping)
            {
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2:
                case DsnPdhMapping.E3:
                    AddDynamicControl(m_framingReportControl);
                    break;
            }
        }

        /// <summary>
        /// Each call appends one row holding the control's label and value cells, with BeginInit
        /// and EndInit around the change to the table.
        /// </summary>
        private void AddDynamicControl(GenericCellReportControl control)
        {
            XRTableRow row = new XRTableRow();
            m_table.BeginInit();
            row.Cells.Add(control.Label);
            row.Cells.Add(control.Value);
            m_table.Rows.Add(row);
            m_table.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The E0 control is positioned and sized here but not added to the detail band; only the
        /// table is placed in the band.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_e0ConfigCtrl = new E0FractionalConfigurationReportCtrl();
            this.m_table = new DevExpress.XtraReports.UI.XRTable();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_table});
            this.m_detailBand.HeightF = 35F;
            this.m_e0ConfigCtrl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 96.83334F);
            this.m_e0ConfigCtrl.Name = "m_e0ConfigCtrl";
            this.m_e0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_e0ConfigCtrl.SizeF = new System.Drawing.SizeF(487.9167F, 480.2083F);
            this.m_e0ConfigCtrl.Text = "xrLabel1";
            // 
            // m_table
            // 
            this.m_table.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_table.Name = "m_table";
            this.m_table.SizeF = new System.Drawing.SizeF(560F, 25F);
            // 
            // CoupledPdhPhysicalInterfaceConfigurationReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
