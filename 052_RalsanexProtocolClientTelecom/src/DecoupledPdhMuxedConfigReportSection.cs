/*
 * Lays out a report section for a decoupled PDH mux link. The section has a three-row table (Tx
 * channel entry, Rx channel entry, framing) and an optional E0 fractional configuration
 * sub-report. Wrapping builds text view items over the two channel value cells and a list view
 * item over the framing value cell; unwrapping sets all three to null. UpdateLayout takes the Tx
 * and Rx mappings and restores every caption, position and visibility to its default. It then
 * hides or moves the channel rows for particular mapping pairs and rebuilds the table rows.
 * AddE0Section places the E0 control on the detail band or removes it, while
 * E0FractionalConfigurationReportView returns that same control.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Class that defines how the PDH muxing link layout is presented in a report.
    /// </summary>
    public partial class DecoupledPdhMuxedConfigReportSection : ApplicationReportSection, IDecoupledPdhMuxedReportView
    {
        /// <summary>
        /// Each control's Label and Value cells form one table row; captions are set by
        /// ResetComponentsToDefault, not the constructor, so they exist only once UpdateLayout has
        /// run.
        /// </summary>
        private readonly GenericCellReportControl m_channelEntryTxControl;
        private readonly GenericCellReportControl m_channelEntryRxControl;
        private readonly GenericCellReportControl m_framingReportControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="DecoupledPdhMuxedConfigReportSection"/> class.
        /// </summary>
        public DecoupledPdhMuxedConfigReportSection()
        {

            // The cell controls are created before InitializeComponent; the order does not matter
            // here because table rows are built only in UpdateLayout.
            m_channelEntryTxControl = new GenericCellReportControl();
            m_channelEntryRxControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();
            

            InitializeComponent();           
        }

        /// <summary>
        /// Called when [wrap controls in view items].
        /// </summary>
        /// <param name="applicationUIFactory">The application UI factory.</param>
        protected override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            // The channel value cells get text view items and the framing value cell a list view
            // item; with private setters, these properties are filled only here and cleared only
            // on unwrap.
            ChannelEntryTx = applicationUIFactory.CreateXRLabelTextViewItem(m_channelEntryTxControl.Value);
            ChannelEntryRx = applicationUIFactory.CreateXRLabelTextViewItem(m_channelEntryRxControl.Value);
            Framing = applicationUIFactory.CreateXRLabelListViewItem(m_framingReportControl.Value);
            m_e0ConfigCtrl.WrapControlsInViewItems(applicationUIFactory);
        }

        /// <summary>
        /// Called when [unwrap controls from view items].
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // After unwrapping, all three properties read null until the next wrap.
            ChannelEntryTx = null;
            ChannelEntryRx = null;
            Framing = null;
            m_e0ConfigCtrl.UnwrapControlsFromViewItems();
            
        }

        /// <summary>
        /// The ChannelEntry Tx view item.
        /// </summary>
        public ITextViewItem ChannelEntryTx{ get; private set; }

        /// <summary>
        /// The ChannelEntry Rx view item.
        /// </summary>
        public ITextViewItem ChannelEntryRx { get; private set; }

        /// <summary>
        /// The framing view item.
        /// </summary>
        public IListViewItem Framing { get; private set; }

        /// <summary>
        /// Updates the mapping TX layout.
        /// </summary>
        /// <param name="mappingTx">The mapping TX.</param>
        /// <param name="mappingRx">The mapping rx.</param>
        public void UpdateLayout(DsnPdhMapping mappingTx, DsnPdhMapping mappingRx)
        {
            // Every call starts from defaults, so a hide or move from an earlier pair does not
            // carry over; for example, E1/E1 followed by E3/E4E3 shows framing again at
            // (5,63)/(76,63) rather than (5,15)/(60,13).
            ResetComponentsToDefault();
            // In these tests && binds tighter than ||, so each condition pairs one Tx value with
            // one Rx value. E1 on both sides hides both channel rows and moves framing to (5,15)
            // and (60,13), near the first row's y of 13.
            if (mappingTx == DsnPdhMapping.E1 && mappingRx == DsnPdhMapping.E1)
            {
                m_channelEntryRxControl.Label.Visible = false;
                m_channelEntryTxControl.Label.Visible = false;

                m_channelEntryRxControl.Value.Visible = false;
                m_channelEntryTxControl.Value.Visible = false;

                m_framingReportControl.Label.Location = new Point(5, 15);
                m_framingReportControl.Value.Location = new Point(60, 13);
                
            }
            else if (mappingTx == DsnPdhMapping.E1 && mappingRx == DsnPdhMapping.E3E2E1 ||
                mappingTx == DsnPdhMapping.E1 && mappingRx == DsnPdhMapping.E4E3E2E1)
            {
              
                // The Tx row is hidden, and Rx takes the Tx positions (5,13) and (76,13) that
                // ResetComponentsToDefault just set, so Rx shows in the first row.
                m_channelEntryTxControl.Label.Visible = false;
                m_channelEntryTxControl.Value.Visible = false;
                m_channelEntryRxControl.Label.Location = m_channelEntryTxControl.Label.Location;
                m_channelEntryRxControl.Value.Location = m_channelEntryTxControl.Value.Location;
   
            }
            else if (mappingTx == DsnPdhMapping.E3 && mappingRx == DsnPdhMapping.E3 ||
                mappingTx == DsnPdhMapping.E4 && mappingRx == DsnPdhMapping.E4)
            {
                //DS1-style configuration 1.544 
                m_channelEntryTxControl.Label.Visible = false;
                // This gives the same result as E1/E1: both channel rows are hidden and framing is
                // moved up.
                m_channelEntryRxControl.Label.Visible = false;
                m_channelEntryRxControl.Value.Visible = false;
                m_channelEntryTxControl.Value.Visible = false;

                

                m_framingReportControl.Label.Location = new Point(5, 15);
                m_framingReportControl.Value.Location = new Point(60, 13);

            }

            else if (mappingTx == DsnPdhMapping.E3 && mappingRx == DsnPdhMapping.E4E3)
            {
                //DS1 -style configuration 

                m_channelEntryTxControl.Label.Visible = false;
                // This is handled like the E1 Tx cases above: Tx is hidden and Rx is moved into
                // the first row.
                m_channelEntryTxControl.Value.Visible = false;

                m_channelEntryRxControl.Label.Location = m_channelEntryTxControl.Label.Location;
                m_channelEntryRxControl.Value.Location = m_channelEntryTxControl.Value.Location;
            }

            else if (mappingTx == DsnPdhMapping.E4E3 && mappingRx == DsnPdhMapping.E3)
            {
                // Only the Rx row is hidden here; framing keeps its default position at y 63.
                m_channelEntryRxControl.Label.Visible = false;
                m_channelEntryRxControl.Value.Visible = false;
            }

            else if (mappingTx == DsnPdhMapping.E3E2E1 && mappingRx == DsnPdhMapping.E1 ||
               mappingTx == DsnPdhMapping.E4E3E2E1 && mappingRx == DsnPdhMapping.E1)
            {
                // The Rx row is hidden; Tx and framing stay at their defaults.
                m_channelEntryRxControl.Label.Visible = false;
                m_channelEntryRxControl.Value.Visible = false;
            }
            // This is a separate if, not part of the chain above. These two pairs match no earlier
            // branch, so the second reset leaves the defaults already set, with all three rows
            // shown at y 13, 38 and 63.
            if (mappingTx == DsnPdhMapping.E4E3E2E1 && mappingRx == DsnPdhMapping.E3E2E1 ||
                mappingTx == DsnPdhMapping.E4E3E2E1 && mappingRx == DsnPdhMapping.E4E3E2E1)
            {
                ResetComponentsToDefault();
             }
            // The table is cleared and the rows are added again on every call.
            m_table.Rows.Clear();
            // Rows are re-added in Tx, Rx, framing order; hidden cells are still placed in their
            // rows.
            AddSubControls();
        }

        /// <summary>
        /// The defaults place the three rows 25 units apart (y 13, 38, 63), with captions at x 5
        /// and values at x 76, all visible.
        /// </summary>
        private void ResetComponentsToDefault()
        {

            m_channelEntryTxControl.Value.Visible = true;
            m_channelEntryRxControl.Value.Visible = true;
            m_framingReportControl.Value.Visible = true;
            m_framingReportControl.Label.Visible = true;
            m_channelEntryTxControl.Label.Visible = true;
            m_channelEntryRxControl.Label.Visible = true;
            // Captions are set only here, so each UpdateLayout call also refreshes them from
            // LanguageResources.
            m_channelEntryTxControl.Label.Text = LanguageResources.ChannelTxCaption;
            m_channelEntryRxControl.Label.Text = LanguageResources.ChannelRxCaption;
            m_framingReportControl.Label.Text = LanguageResources.FramingCaption;

            m_channelEntryTxControl.Value.Location = new Point(76, 13);
            m_channelEntryRxControl.Value.Location = new Point(76, 38);
            m_framingReportControl.Value.Location = new Point(76, 63);

            m_channelEntryTxControl.Label.Location = new Point(5, 13);
            m_channelEntryRxControl.Label.Location = new Point(5, 38);
            m_framingReportControl.Label.Location = new Point(5, 63);
        }

        private void AddSubControls()
        {
            // This order fixes the row order: Tx first, Rx second, framing last.
            AddDynamicControl(m_channelEntryTxControl);
            AddDynamicControl(m_channelEntryRxControl);
            AddDynamicControl(m_framingReportControl);
        }

        private void AddDynamicControl(GenericCellReportControl control)
        {
            XRTableRow xrTableRow;
            // Label and Value become the row's left and right cells, and BeginInit and EndInit
            // bracket the change as one initialization step of m_table.
            xrTableRow = new XRTableRow();            
            m_table.BeginInit();            
            xrTableRow.Cells.AddRange(new XRTableCell[] { control.Label, control.Value });
            m_table.Rows.Add(xrTableRow);
            m_table.EndInit();
        }

        /// <summary>
        /// Get access to the e0 view.
        /// </summary>
        public IE0FractionalConfigurationReportView E0FractionalConfigurationReportView           
        {
            get
            {
                // The same E0 control is returned whether or not AddE0Section has put it on the
                // detail band.
                return m_e0ConfigCtrl;
            }
        }

        /// <summary>
        /// Add the E0 section.
        /// </summary>
        /// <value><c>true</c> if [add E0 section]; otherwise, <c>false</c>.</value>
        public bool AddE0Section
        {
            set
            {
                // True adds m_e0ConfigCtrl once; false removes it.
                if (value && !m_detailBand.Controls.Contains(m_e0ConfigCtrl))
                {
                    m_detailBand.Controls.AddRange(new XRControl[] { m_e0ConfigCtrl });
                }
                else if (!value && m_detailBand.Controls.Contains(m_e0ConfigCtrl))
                {
                    m_detailBand.Controls.Remove(m_e0ConfigCtrl);
                }
            }
        }
    }
}
