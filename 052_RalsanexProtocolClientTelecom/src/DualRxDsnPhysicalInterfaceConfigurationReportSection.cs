/*
 * Lays out the receive-side physical interface section of a dual-receiver DSn report.
 * InitializeComponent puts an empty table on the detail band. AddSubControls then adds one row
 * each for line coding and framing, which the presenter fills through the LineCoding and Framing
 * view items. The DS0 fractional control is built up front but is on the band only while
 * AddDs0Section is true. It is wrapped and unwrapped together with the two cell controls.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.UI.Framework.Controls.DevExpressExtension;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public class DualRxDsnPhysicalInterfaceConfigurationReportSection
		: PhysicalInterfaceConfigurationReportSection
		, IDualRxDsnPhysicalInterfaceConfigurationReportView
	{
        private readonly GenericCellReportControl m_lineCodingReportControl;
        private readonly GenericCellReportControl m_framingReportControl;
		private IContainer components;
		private Ds0FractionalConfigReportCtrl m_ds0ConfigCtrl;
		private XRTable m_table;

		public DualRxDsnPhysicalInterfaceConfigurationReportSection()
			:base(Instrument.FrameworkTypes.TestSetup.Topology.DualRx, TransmissionDirection.Rx)
		{
			InitializeComponent();

            // The cell controls are created after InitializeComponent and before LoadStrings,
            // which sets their titles.
            m_lineCodingReportControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();

			LoadStrings();
		}

        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationReportViewItemFactory factory, DsnPdhMapping mapping)
        {
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
            m_framingReportControl.WrapControlsInViewItems(factory);
            // The DS0 control is wrapped even while it is not attached to the detail band.
            m_ds0ConfigCtrl.WrapControlsInViewItems(factory);
        }

        protected override void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
            m_framingReportControl.UnwrapControlsFromViewItems();
            m_ds0ConfigCtrl.UnwrapControlsFromViewItems();
        }

        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            // Only mappings that DsnPdhUtil.IsDsn accepts are valid for this section.
            return DsnPdhUtil.IsDsn(mapping);
        }

		public IListViewItem LineCoding
		{
			get
			{
                return m_lineCodingReportControl.ListValueViewItem;
			}
		}

		/// <summary>
		/// A single framing cell serves both the DS1 and the DS3 framing lists; the presenter
		/// decides which list feeds it.
		/// </summary>
		public IListViewItem Framing
		{
			get
			{
                return m_framingReportControl.ListValueViewItem;
			}
		}

		/// <summary>
		/// This property is write-only. The presenter sets it from the DS1 fractional status, and
		/// the Contains checks make a repeated true or a repeated false do nothing.
		/// </summary>
		public bool AddDs0Section
		{
			set
			{
				if (value && !m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
				{
                    // The control is created in InitializeComponent but attached to the detail
                    // band only here, once; setting false removes it.
                    m_detailBand.Controls.AddRange(new XRControl[] { m_ds0ConfigCtrl });
				}
				else if (!value && m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
				{
                    m_detailBand.Controls.Remove(m_ds0ConfigCtrl);
				}
			}
		}

		/// <summary>
		/// Returns the DS0 control whether or not it is on the band, so the control can be handed
		/// out before AddDs0Section attaches it.
		/// </summary>
		public IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView
		{
			get
			{
				return m_ds0ConfigCtrl;
			}
		}

		
		private void LoadStrings()
		{
			m_lineCodingReportControl.Title = LanguageResources.LineCodingCaption;
			m_framingReportControl.Title = LanguageResources.FramingCaption;
		}

		protected override void OnPhysicalInterfaceAddSubControls(DsnPdhMapping mapping)
		{
			AddSubControls();
		}

		private void AddSubControls()
		{
			// Rows follow call order: line coding first, then framing.
			AddDynamicControl(m_lineCodingReportControl);
			AddDynamicControl(m_framingReportControl);
		}

		/// <summary>
		/// Each call appends one row made of the control's label and value cells, and nothing here
		/// clears earlier rows. The BeginInit/EndInit pair brackets the table change.
		/// </summary>
		private void AddDynamicControl(GenericCellReportControl control)
		{
			XRTableRow xrTableRow = new XRTableRow();

			((System.ComponentModel.ISupportInitialize)(m_table)).BeginInit();

			xrTableRow.Cells.AddRange(new XRTableCell[] { control.Label, control.Value });

			m_table.Rows.Add(xrTableRow);

			((System.ComponentModel.ISupportInitialize)(m_table)).EndInit();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.m_ds0ConfigCtrl = new Ds0FractionalConfigReportCtrl();
            this.m_table = new XRTable();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_table});
            this.m_detailBand.HeightF = 35F;
            // 
            // m_ds0ConfigCtrl
            // 
            this.m_ds0ConfigCtrl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 87.83334F);
            this.m_ds0ConfigCtrl.Name = "m_ds0ConfigCtrl";
            this.m_ds0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ds0ConfigCtrl.SizeF = new System.Drawing.SizeF(487.9167F, 400.2083F);
            this.m_ds0ConfigCtrl.Text = "xrLabel1";
            // 
            // m_table
            // 
            this.m_table.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_table.Name = "m_table";
            this.m_table.SizeF = new System.Drawing.SizeF(560F, 25F);
            // 
            // DualRxDsnPhysicalInterfaceConfigurationReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
	}
}
