/*
 * Lays out a report section for a single-port, both-direction DSN physical interface. The section
 * has a table of caption/value rows for termination, LBO, line coding and framing, and an optional
 * DS0 fractional configuration sub-report. InitializeComponent builds m_table and m_ds0ConfigCtrl.
 * The constructor then creates the four GenericCellReportControl instances and gives them their
 * captions. The overridden hooks handle the rest: OnPhysicalInterfaceAddSubControls fills the
 * table, the wrap hook turns the cells into view items exposed through LBO, LineCoding,
 * Termination and Framing, and the unwrap hook releases them. ValidateMapping accepts a mapping
 * only when DsnPdhUtil.IsDsn returns true.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Report layout for coupled DSN physical interface configuration section.
    /// </summary>
    public partial class CoupledDsnPhysicalInterfaceConfigurationReportSection : PhysicalInterfaceConfigurationReportSection, ICoupledDsnPhysicalInterfaceConfigurationReportView
    {
        /// <summary>
        /// Each of these four controls supplies a caption cell (Label) and a value cell (Value)
        /// that become one row of m_table, and its ListValueViewItem backs the matching public
        /// property.
        /// </summary>
        private readonly GenericCellReportControl m_lineCodingReportControl;
        private readonly GenericCellReportControl m_terminationReportControl;
        private readonly GenericCellReportControl m_lboReportControl;
        private readonly GenericCellReportControl m_framingReportControl;

        /// <summary>
        /// Create an instance of <see cref="CoupledDsnPhysicalInterfaceConfigurationReportSection"/>.
        /// </summary>
        public CoupledDsnPhysicalInterfaceConfigurationReportSection()
            : base(Instrument.FrameworkTypes.TestSetup.Topology.SinglePort, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Both)
        {
            // InitializeComponent runs first so that m_table and m_ds0ConfigCtrl exist, and
            // m_table is already on the detail band, before any rows are added.
            InitializeComponent();

            m_lineCodingReportControl = new GenericCellReportControl();
            m_terminationReportControl = new GenericCellReportControl();
            m_lboReportControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();

            // LoadStrings writes to the four controls created above, so it must stay after their
            // construction.
            LoadStrings();
        }

        /// <summary>
        /// Handle physical interface wrap controls.
        /// </summary>
        /// <param name="factory">The factory.</param>
        /// <param name="mapping">The mapping.</param>
        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationReportViewItemFactory factory, DsnPdhMapping mapping)
        {
            // Wrap and unwrap cover the same five controls; a control added to one hook also
            // belongs in the other so that its view item is released.
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
            m_terminationReportControl.WrapControlsInViewItems(factory);
            m_lboReportControl.WrapControlsInViewItems(factory);
            m_framingReportControl.WrapControlsInViewItems(factory);
            m_ds0ConfigCtrl.WrapControlsInViewItems(factory);

        }

        /// <summary>
        /// Handle physical interface controls from view items.
        /// </summary>
        /// <param name="mapping">The mapping.</param>
        protected override void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
            m_terminationReportControl.UnwrapControlsFromViewItems();
            m_lboReportControl.UnwrapControlsFromViewItems();
            m_framingReportControl.UnwrapControlsFromViewItems();
            m_ds0ConfigCtrl.UnwrapControlsFromViewItems();
        }

        /// <summary>
        /// Validate the mapping.
        /// </summary>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            // Only DSN mappings pass; any mapping DsnPdhUtil.IsDsn rejects is reported as invalid
            // for this section.
            return DsnPdhUtil.IsDsn(mapping);
        }

        /// <summary>
        /// The LBO view item.
        /// </summary>
        public IListViewItem LBO
        {
            get
            {
                // The section keeps no copy of the item; each read goes straight to the control.
                return m_lboReportControl.ListValueViewItem;
            }
        }

        /// <summary>
        /// The line-coding view item.
        /// </summary>
        public IListViewItem LineCoding
        {
            get
            {
                return m_lineCodingReportControl.ListValueViewItem;
            }
        }

        /// <summary>
        /// The termination view item.
        /// </summary>
        public IListViewItem Termination
        {
            get { return m_terminationReportControl.ListValueViewItem; }
        }


        /// <summary>
        /// The framing view item.
        /// </summary>
        public IListViewItem Framing
        {
            get { return m_framingReportControl.ListValueViewItem; }
        }

        /// <summary>
        /// Add Ds0 DS0 section.
        /// </summary>
        /// <value><c>true</c> if [add DS0 section]; otherwise, <c>false</c>.</value>
        public bool AddDs0Section
        {
            set
            {
                // True adds m_ds0ConfigCtrl to the band once; false removes it.
                if (value && !m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                {
                    m_detailBand.Controls.AddRange(new XRControl[] { m_ds0ConfigCtrl });
                }
                else if (!value && m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                {
                    m_detailBand.Controls.Remove(m_ds0ConfigCtrl);
                }
            }
        }

        /// <summary>
        /// Get access to the DS0 view.
        /// </summary>
        public IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView
        {
            get
            {
                // The same DS0 control is returned whether or not AddDs0Section has placed it on
                // the detail band.
                return m_ds0ConfigCtrl;
            }
        }


        private void LoadStrings()
        {
            m_lineCodingReportControl.Title = LanguageResources.LineCodingCaption;
            m_terminationReportControl.Title = LanguageResources.TerminationCaption;
            m_lboReportControl.Title = LanguageResources.LBOCaption;
            m_framingReportControl.Title = LanguageResources.FramingCaption;

        }

        /// <summary>
        /// Handle physical interface controls.
        /// </summary>
        /// <param name="mapping">The mapping.</param>
        protected override void OnPhysicalInterfaceAddSubControls(DsnPdhMapping mapping)
        {
            AddSubControls();
        }

        private void AddSubControls()
        {
            // Rows are appended in this order, so termination is the top row and framing the
            // bottom; each call adds four more rows to whatever m_table already holds.
            AddDynamicControl(m_terminationReportControl);
            AddDynamicControl(m_lboReportControl);
            AddDynamicControl(m_lineCodingReportControl);
            AddDynamicControl(m_framingReportControl);
        }

        private void AddDynamicControl(GenericCellReportControl control)
        {
            // The control's Label and Value cells become the row's two cells, caption on the left.
            XRTableRow xrTableRow;
            xrTableRow = new XRTableRow();           
            // BeginInit and EndInit bracket the row addition so the table applies the change as
            // one initialization step.
            m_table.BeginInit();           
            xrTableRow.Cells.AddRange(new XRTableCell[] {control.Label, control.Value});
            m_table.Rows.Add(xrTableRow);            
            m_table.EndInit();
        }
    }
}
