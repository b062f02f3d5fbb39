/*
 * Builds a report section that shows the Tx and Rx channel entries and the framing of a muxed
 * DSn/PDH configuration, with optional DS0 and E0 fractional sub-reports below them. Callers pass
 * the Tx and Rx mappings to UpdateLayout. It first restores every cell's caption, visibility and
 * position, then hides or moves the channel rows for certain mapping pairs, and finally rebuilds
 * the table with one label/value row per entry. Between the base class's wrap and unwrap hooks,
 * the channel and framing value cells are exposed as view items, and the DS0 and E0 sub-reports
 * receive the same hooks. The sub-reports are created with the section but appear in the detail
 * band only after AddDs0Section or AddE0Section puts them there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using System.Collections.Generic;
using System;
namespace Ralsanex.Protocol.Client.Telecom
{
    public class DecoupledDsnMuxedConfigReportSection : ApplicationReportSection, IDecoupledDsnMuxedReportView, IDecoupledDsnPdhMuxedReportView, IDsnPdhMuxedReportView
    {
        public DecoupledDsnMuxedConfigReportSection()
        {
            // The three label/value cell pairs exist from construction, but they are not placed in
            // the table until UpdateLayout calls AddSubControls.
            m_channelEntryTxControl = new GenericCellReportControl();
            m_channelEntryRxControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();
            InitializeComponent();
        }

        protected override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            // Both channel values are wrapped as plain text items, and the framing value is
            // wrapped as a list item; only the value cells are wrapped, because the label cells
            // get their captions in ResetComponentsToDefault.
            ChannelEntryTx = applicationUIFactory.CreateXRLabelTextViewItem(m_channelEntryTxControl.Value);
            ChannelEntryRx = applicationUIFactory.CreateXRLabelTextViewItem(m_channelEntryRxControl.Value);
            Framing = applicationUIFactory.CreateXRLabelListViewItem(m_framingReportControl.Value);
            // The sub-reports wrap their own controls, so the presenter can reach them through
            // Ds0FractionalConfigurationReportView and E0FractionalConfigurationReportView.
            m_ds0ConfigCtrl.WrapControlsInViewItems(applicationUIFactory);
            m_e0ConfigCtrl.WrapControlsInViewItems(applicationUIFactory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clearing the properties keeps the presenter from writing to view items whose cells
            // are no longer wrapped; the sub-reports are unwrapped in the same order they were
            // wrapped.
            ChannelEntryTx = null;
            ChannelEntryRx = null;
            Framing = null;
            m_ds0ConfigCtrl.UnwrapControlsFromViewItems();
            m_e0ConfigCtrl.UnwrapControlsFromViewItems();
        }

        public ITextViewItem ChannelEntryTx { get; private set; }

        public ITextViewItem ChannelEntryRx { get; private set; }

        public IListViewItem Framing { get; private set; }

        public void UpdateLayout(DsnPdhMapping mappingTx, DsnPdhMapping mappingRx)
        {
            // The reset runs first because UpdateLayout can be called again with other mappings;
            // without it, rows hidden or moved for the previous pair would stay that way.
            ResetComponentsToDefault();

            // Both directions Ds1: neither channel row is shown and framing takes the first
            // row's place.
            if (mappingTx == DsnPdhMapping.Ds1 && mappingRx == DsnPdhMapping.Ds1)
            {
                m_channelEntryRxControl.Label.Visible = false;
                m_channelEntryTxControl.Label.Visible = false;
                m_channelEntryRxControl.Value.Visible = false;
                m_channelEntryTxControl.Value.Visible = false;
                
                // Framing moves up to the first row's position, y 13, and its value starts 4 units
                // after the label's right edge; for example, a label at x 5 with width 67 puts the
                // value at x 76.
                m_framingReportControl.Label.Location = m_channelEntryTxControl.Label.Location;
                m_framingReportControl.Value.Location = new Point(m_framingReportControl.Label.Location.X + m_framingReportControl.Label.Width + 4, m_channelEntryTxControl.Value.Location.Y);
            }
            else if ((mappingTx == DsnPdhMapping.Ds1 && mappingRx == DsnPdhMapping.Ds3Ds1) || (mappingTx == DsnPdhMapping.E1 && mappingRx == DsnPdhMapping.Ds3E1))
            {
                // When Tx is Ds1 with Rx Ds3Ds1, or Tx is E1 with Rx Ds3E1, only the Rx channel
                // row is shown, and it takes the Tx row's position at y 13.
                m_channelEntryTxControl.Label.Visible = false;
                m_channelEntryTxControl.Value.Visible = false;
                m_channelEntryRxControl.Label.Location = m_channelEntryTxControl.Label.Location;
                m_channelEntryRxControl.Value.Location = m_channelEntryTxControl.Value.Location;
            }
            else if ((mappingTx == DsnPdhMapping.Ds3Ds1 && mappingRx == DsnPdhMapping.Ds1) || (mappingTx == DsnPdhMapping.Ds3E1 && mappingRx == DsnPdhMapping.E1))
            {
                // When Tx is Ds3Ds1 with Rx Ds1, or Tx is Ds3E1 with Rx E1, only the Rx row is
                // hidden, and framing stays at y 63; any other pair, such as Ds3/Ds3, shows all
                // three rows at their defaults.
                m_channelEntryRxControl.Label.Visible = false;
                m_channelEntryRxControl.Value.Visible = false;
            }

            // All three rows are added even when their cells are hidden, so the table always holds
            // channel Tx, channel Rx and framing in that order.
            AddSubControls();
        }

        public IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView
        {
            get { return m_ds0ConfigCtrl; }
        }

        /// <summary>
        /// Setting true adds the DS0 sub-report to the detail band once; setting false removes it.
        /// </summary>
        public bool AddDs0Section
        {
            set
            {
                // The Contains checks make repeated sets harmless: a second true adds nothing, and
                // false on an absent sub-report does nothing.
                if (value && !m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                    m_detailBand.Controls.AddRange(new XRControl[] { m_ds0ConfigCtrl });
                else if (!value && m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                    m_detailBand.Controls.Remove(m_ds0ConfigCtrl);
            }
        }

        public IE0FractionalConfigurationReportView E0FractionalConfigurationReportView
        {
            get { return m_e0ConfigCtrl; }
        }

        /// <summary>
        /// Setting true adds the E0 sub-report to the detail band once; setting false removes it.
        /// It shares the DS0 location (0, 70.83), so the two would overlap if both were
        /// added.
        /// </summary>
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

        /// <summary>
        /// The defaults space the rows 25 units apart at y 13, 38 and 63, with labels at x 5 and
        /// values at x 76, and they reload the captions from the language resources.
        /// </summary>
        private void ResetComponentsToDefault()
        {
            m_channelEntryTxControl.Value.Visible = true;
            m_channelEntryRxControl.Value.Visible = true;
            m_framingReportControl.Value.Visible = true;
            m_channelEntryTxControl.Label.Visible = true;
            m_channelEntryRxControl.Label.Visible = true;
            m_framingReportControl.Label.Visible = true;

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
            // Clearing first stops repeated UpdateLayout calls from stacking duplicate rows.
            m_table.Rows.Clear();
            AddDynamicControl(m_channelEntryTxControl);
            AddDynamicControl(m_channelEntryRxControl);
            AddDynamicControl(m_framingReportControl);
        }

        private void AddDynamicControl(GenericCellReportControl control)
        {
            var row = new XRTableRow();

            // Wrapping the change in BeginInit and EndInit defers the table's layout until the new
            // row and both of its cells are in place.
            m_table.BeginInit();

            row.Cells.Add(control.Label);
            row.Cells.Add(control.Value);
            m_table.Rows.Add(row);

            m_table.EndInit();
        }

        /// <summary>
        /// Each field pairs a caption label cell with a value cell; the same instances are reused
        /// across every layout rebuild.
        /// </summary>
        readonly GenericCellReportControl m_channelEntryTxControl;
        readonly GenericCellReportControl m_channelEntryRxControl;
        readonly GenericCellReportControl m_framingReportControl;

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
            this.m_ds0ConfigCtrl = new Ralsanex.Protocol.Client.DsnPdh.Ds0FractionalConfigReportCtrl();
            this.m_e0ConfigCtrl = new Ralsanex.Protocol.Client.DsnPdh.E0FractionalConfigurationReportCtrl();
            this.m_table = new DevExpress.XtraReports.UI.XRTable();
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
            this.m_ds0ConfigCtrl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 70.83334F);
            this.m_ds0ConfigCtrl.Name = "m_ds0ConfigCtrl";
            this.m_ds0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ds0ConfigCtrl.SizeF = new System.Drawing.SizeF(487.9167F, 400.2083F);
            this.m_ds0ConfigCtrl.Text = "xrLabel1";
            // 
            // m_e0ConfigCtrl
            // 
            this.m_e0ConfigCtrl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 70.83334F);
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
            // DecoupledDsnMuxedConfigReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private IContainer components;
        /// <summary>
        /// These sub-reports share position (0, 70.83) and width, and only their heights differ:
        /// 400.21 for DS0 and 480.21 for E0.
        /// </summary>
        private Ds0FractionalConfigReportCtrl m_ds0ConfigCtrl;
        private E0FractionalConfigurationReportCtrl m_e0ConfigCtrl;
        /// <summary>
        /// The designer places the table in the detail band at (10, 10); its rows are built at
        /// runtime by AddSubControls.
        /// </summary>
        private XRTable m_table;
    }
}
