/*
 * Builds a report section with a four-row table of label and value cells: primary line coding,
 * primary framing, secondary channel entry and secondary framing. It also holds optional DS0 and
 * E0 fractional sub-controls. OnWrapControlsInViewItems creates the exposed view items from the
 * cells and forwards the wrap to both sub-controls, and the unwrap hook releases them in the same
 * way. UpdateLayout rebuilds the rows from the same four cell controls, then hides the last two
 * rows unless the mapping has a secondary level. The AddDs0Section and AddE0Section setters attach
 * or detach the sub-controls on the detail band.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Summary description for DualRxDsnPdhMuxedConfigurationReportSection.
    /// </summary>
    public class DualRxDsnPdhMuxedConfigurationReportSection :
        ApplicationReportSection, IDualRxDSnPDHMuxedReportView
    {
        /// <summary>
        /// The new modifier hides the base member of the same name, so Dispose below disposes only
        /// this field.
        /// </summary>
        private new System.ComponentModel.IContainer components;
        private Ds0FractionalConfigReportCtrl m_ds0ConfigCtrl;
        private E0FractionalConfigurationReportCtrl m_e0ConfigCtrl;
        private XRTable m_table;

        /// <summary>
        /// UpdateLayout writes this flag and only ResizeLayout reads it; a mapping value the switch
        /// does not list leaves the previous setting in place.
        /// </summary>
        private bool m_secondaryMappingPresent;

        /// <summary>
        /// These are readonly and created before InitializeComponent, so every rebuild of the table
        /// puts the same cell objects, the ones the view items wrap, into the new rows.
        /// </summary>
        private readonly GenericCellReportControl m_primaryLineCoding;
        private readonly GenericCellReportControl m_primaryFraming;
        private readonly GenericCellReportControl m_secondaryChannelEntry;
        private readonly GenericCellReportControl m_secondaryFraming;    

        public DualRxDsnPdhMuxedConfigurationReportSection()
        {
            m_primaryLineCoding = new GenericCellReportControl();
            m_primaryFraming = new GenericCellReportControl();
            m_secondaryChannelEntry = new GenericCellReportControl();
            m_secondaryFraming = new GenericCellReportControl();

            InitializeComponent();
        }

        protected override void OnWrapControlsInViewItems(
            IApplicationReportViewItemFactory applicationUIFactory)
        {
            // The title cells of the two primary rows are wrapped as text items; their value cells
            // are wrapped further down as list items.
            PrimaryLineCodingLabel = applicationUIFactory.CreateXRLabelTextViewItem(
                m_primaryLineCoding.Label);

            PrimaryframingLabel = applicationUIFactory.CreateXRLabelTextViewItem(
                m_primaryFraming.Label);

            // This title item wraps m_secondaryChannelEntry.Label, separate from the Value
            // label that SecondaryChannelEntry below writes to.
            SecondaryChannelEntryLabel = applicationUIFactory.CreateXRLabelTextViewItem(
                m_secondaryChannelEntry.Label);

            // This also wraps the Label, separate from the Value label of the
            // SecondaryFraming list item.
            SecondaryFramingLabel = applicationUIFactory.CreateXRLabelTextViewItem(
                m_secondaryFraming.Label);


            // Three of the four value cells become list items; only the secondary channel entry
            // value is a plain text item.
            PrimaryLineCoding = applicationUIFactory.CreateXRLabelListViewItem(
                m_primaryLineCoding.Value);

            Primaryframing = applicationUIFactory.CreateXRLabelListViewItem(
                m_primaryFraming.Value);

            SecondaryChannelEntry = applicationUIFactory.CreateXRLabelTextViewItem(
                m_secondaryChannelEntry.Value);

            SecondaryFraming = applicationUIFactory.CreateXRLabelListViewItem(
                m_secondaryFraming.Value);

            // The sub-controls wrap their cells even while they are not attached to the detail
            // band.
            m_ds0ConfigCtrl.WrapControlsInViewItems(applicationUIFactory);
            m_e0ConfigCtrl.WrapControlsInViewItems(applicationUIFactory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clears every item that the wrap hook set, then forwards the unwrap to both
            // sub-controls.
            PrimaryLineCodingLabel = null;
            PrimaryframingLabel = null;
            SecondaryChannelEntryLabel = null;
            SecondaryFramingLabel = null;

            PrimaryLineCoding = null;
            Primaryframing = null;
            SecondaryChannelEntry = null;
            SecondaryFraming = null;

            m_ds0ConfigCtrl.UnwrapControlsFromViewItems();
            m_e0ConfigCtrl.UnwrapControlsFromViewItems();
        }

        public IListViewItem PrimaryLineCoding
        {
            get; private set;
        }

        public IListViewItem Primaryframing
        {
            get; private set;
        }

        public ITextViewItem SecondaryChannelEntry
        {
            get; private set;
        }

        public IListViewItem SecondaryFraming
        {
            get; private set;
        }

        public ITextViewItem PrimaryLineCodingLabel
        {
            get; private set;
        }

        public ITextViewItem PrimaryframingLabel
        {
            get; private set;
        }

        public ITextViewItem SecondaryChannelEntryLabel
        {
            get; private set;
        }

        public ITextViewItem SecondaryFramingLabel
        {
            get; private set;
        }

        /// <summary>
        /// Decides whether the secondary rows show, then rebuilds the four cell rows. Each call
        /// replaces the rows of the previous one, as the presenter calls it after every shipment.
        /// </summary>
        public void UpdateLayout(DsnPdhMapping mappingType)
        {
			// Ds3Ds1 and Ds3E1 set the flag, so rows 2 and 3 show; Ds1 and Ds3 clear it, so those
			// rows hide.
			switch (mappingType)
			{
				case DsnPdhMapping.Ds3Ds1:
					m_secondaryMappingPresent = true;
					break; 
				case DsnPdhMapping.Ds3E1:
					m_secondaryMappingPresent = true;
					break;
				case DsnPdhMapping.Ds1:
					m_secondaryMappingPresent = false;
					break; 
				case DsnPdhMapping.Ds3:
					m_secondaryMappingPresent = false;
					break;
            }

            // ResizeLayout indexes rows of the freshly built table, so it must run after
            // AddSubControls; run first, it would set visibility on rows that are then cleared.
            AddSubControls();
            ResizeLayout();
        }

        /// <summary>
        /// True adds the DS0 control to the detail band once; false removes it.
        /// </summary>
        public bool AddDs0Section
        {
            set
            {
                // The Contains checks make repeated calls harmless: a second true does not add the
                // control twice, and false on a detached control does nothing.
                if (value && !m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                    m_detailBand.Controls.AddRange(new XRControl[] { m_ds0ConfigCtrl });
                else if (!value && m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                    m_detailBand.Controls.Remove(m_ds0ConfigCtrl);
            }
        }

        /// <summary>
        /// Returns the sub-control whether or not it is attached, so its view can be filled
        /// independently of AddDs0Section.
        /// </summary>
        public IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView
        {
            get { return m_ds0ConfigCtrl; }
        }
        
        public bool AddE0Section
        {
            set
            {
                if (value && !m_detailBand.Controls.Contains(m_e0ConfigCtrl))
                    m_detailBand.Controls.AddRange(new XRControl[] { m_e0ConfigCtrl });
                else if (!value && m_detailBand.Controls.Contains(m_e0ConfigCtrl))
                    m_detailBand.Controls.Remove(m_e0ConfigCtrl);
            }
        }
        
        public IE0FractionalConfigurationReportView E0FractionalConfigurationReportView
        {
            get { return m_e0ConfigCtrl; }
        }
        
        private void ResizeLayout()
        {
            // Relies on AddSubControls adding rows in order, which makes index 2 the secondary
            // channel entry row and index 3 the secondary framing row.
            if (m_secondaryMappingPresent)
            {
                m_table.Rows[2].Visible = true;
                m_table.Rows[3].Visible = true;
            }
            else
            {
                m_table.Rows[2].Visible = false;
                m_table.Rows[3].Visible = false;
            }
        }

        private void AddSubControls()
        {
            // Clearing first keeps the table at exactly four rows however often UpdateLayout runs.
            m_table.Rows.Clear();
            AddDynamicControl(m_primaryLineCoding);
            AddDynamicControl(m_primaryFraming);
            AddDynamicControl(m_secondaryChannelEntry);
            AddDynamicControl(m_secondaryFraming);
        }

        private void AddDynamicControl(GenericCellReportControl control)
        {
            // Each row holds two cells, the control's Label cell first and then its Value cell,
            // and is added inside its own BeginInit and EndInit pair.
            XRTableRow xtr = new XRTableRow();
            m_table.BeginInit();
            xtr.Cells.AddRange(new XRTableCell[] {control.Label, control.Value});
            m_table.Rows.Add(xtr);
            m_table.EndInit();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The container is disposed only when called with disposing true; the base is disposed
            // in either case.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the table and both sub-controls but places only the table in the detail band;
        /// the sub-controls are added later by the AddDs0Section or AddE0Section setters. Sizes and
        /// positions come from the class resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DualRxDsnPdhMuxedConfigurationReportSection));
            this.m_table = new DevExpress.XtraReports.UI.XRTable();
            this.m_ds0ConfigCtrl = new Ralsanex.Protocol.Client.DsnPdh.Ds0FractionalConfigReportCtrl();
            this.m_e0ConfigCtrl = new Ralsanex.Protocol.Client.DsnPdh.E0FractionalConfigurationReportCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_table});
            resources.ApplyResources(this.m_detailBand, "m_detailBand");
            // 
            // m_table
            // 
            resources.ApplyResources(this.m_table, "m_table");
            this.m_table.Name = "m_table";
            // 
            // m_ds0ConfigCtrl
            // 
            resources.ApplyResources(this.m_ds0ConfigCtrl, "m_ds0ConfigCtrl");
            this.m_ds0ConfigCtrl.Name = "m_ds0ConfigCtrl";
            this.m_ds0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // m_e0ConfigCtrl
            // 
            resources.ApplyResources(this.m_e0ConfigCtrl, "m_e0ConfigCtrl");
            this.m_e0ConfigCtrl.Name = "m_e0ConfigCtrl";
            this.m_e0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // DualRxDsnPdhMuxedConfigurationReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
