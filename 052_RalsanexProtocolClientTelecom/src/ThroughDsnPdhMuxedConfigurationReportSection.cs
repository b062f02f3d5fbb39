/*
 * A report section that shows the muxed DS-n/PDH configuration. A designer-built detail band holds
 * a table, and the channel-entry and framing rows are appended to it on the first UpdateLayout
 * call. UpdateLayout then resets both rows and hides them for E1 and Ds1. The DS0 and E0
 * fractional controls stay out of the band until the AddDs0Section or AddE0Section setters put
 * them in. Wrapping exposes the rows' value cells as the ChannelEntry and Framing view items and
 * forwards wrapping to both fractional controls, and unwrapping clears those items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using DirectionConfiguration = Ralsanex.Protocol.Application.ModelServices.DirectionConfiguration;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class ThroughDsnPdhMuxedConfigurationReportSection : ApplicationReportSection, IThroughDSnPDHMuxedReportView
    {
        #region Constants

        /// <summary>
        /// Row indices into m_table. They are valid only after AddSubControls has appended the
        /// channel-entry row and then the framing row, in that order.
        /// </summary>
        private const int CHANNEL_ENTRY_ROW = 0;
        private const int FRAMING_ROW = 1;
        #endregion
        #region Constructors

        /// <summary>
        /// InitializeComponent creates the table and the fractional controls. The two cell controls
        /// are created after it and enter the table only on the first UpdateLayout.
        /// </summary>
        public ThroughDsnPdhMuxedConfigurationReportSection()
            : base()
        {
            InitializeComponent();
            m_channelEntryControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();
        }

        #endregion

        #region ApplicationReportComponent Members

        protected override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            // Only the value cells are wrapped, channel entry as a text item and framing as a list
            // item; the label cells are set directly in ResetComponentsToDefault and UpdateLayout.
            ChannelEntry = applicationUIFactory.CreateXRLabelTextViewItem(m_channelEntryControl.Value);
            Framing = applicationUIFactory.CreateXRLabelListViewItem(m_framingReportControl.Value);
            m_ds0ConfigCtrl.WrapControlsInViewItems(applicationUIFactory);
            m_e0ConfigCtrl.WrapControlsInViewItems(applicationUIFactory);

        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // From here until the next wrap, ChannelEntry and Framing are null.
            ChannelEntry = null;
            Framing = null;
            m_ds0ConfigCtrl.UnwrapControlsFromViewItems();
            m_e0ConfigCtrl.UnwrapControlsFromViewItems();
        }

        #endregion

        #region ITelecomCoreScenarioSetupReportView Members

        public ITextViewItem ChannelEntry { get; private set; }
        public IListViewItem Framing { get; private set; }

        public void UpdateLayout(DsnPdhMapping mappingType)
        {
            // The two rows are appended only on the first call, so the fixed indices 0 and 1
            // always refer to them.
            if (this.m_table.Rows.Count == 0)
                this.AddSubControls();
            // Runs on every call, so rows hidden for an earlier E1 or Ds1 mapping show again and
            // the captions return to ChannelCaption and FramingCaption.
            this.ResetComponentsToDefault();
            // Examples: E1 and Ds1 hide both rows, while E2E1 and every other mapping keep both
            // rows visible with the framing caption in place.
            switch (mappingType)
            {
                case DsnPdhMapping.E1:
                    {

                        this.m_table.Rows[CHANNEL_ENTRY_ROW].Visible = false;
                        this.m_table.Rows[FRAMING_ROW].Visible = false;
                        break;
                    }
                case DsnPdhMapping.E2E1:
                    {
                        m_framingReportControl.Label.Text = LanguageResources.FramingCaption;
                        break;
                    }
                case DsnPdhMapping.Ds1:
                    {
                        this.m_table.Rows[CHANNEL_ENTRY_ROW].Visible = false;
                        this.m_table.Rows[FRAMING_ROW].Visible = false;
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Write-only property. True adds the DS0 control to the detail band once; false
        /// removes it.
        /// </summary>
        public bool AddDs0Section
        {
            set
            {
                // The Contains checks make repeated sets harmless. Setting true twice adds the
                // control once, and setting false when it is absent does nothing.
                if (value && !this.m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                {
                    this.m_detailBand.Controls.AddRange(new XRControl[] { m_ds0ConfigCtrl });
                }
                else if (!value && this.m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                {
                    this.m_detailBand.Controls.Remove(m_ds0ConfigCtrl);
                }
            }
        }


        /// <summary>
        /// Returned whether or not the control is currently in the detail band.
        /// </summary>
        public IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView
        {
            get { return m_ds0ConfigCtrl; }
        }
        public bool AddE0Section
        {
            set
            {
                // Same add-once, remove-if-present rule as AddDs0Section, applied to the E0
                // control.
                if (value && !this.m_detailBand.Controls.Contains(m_e0ConfigCtrl))
                {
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

        #region Private ThroughDsnPdhMuxedConfigurationReportSection Members

        private void ResetComponentsToDefault()
        {
            this.m_table.Rows[CHANNEL_ENTRY_ROW].Visible = true;
            this.m_table.Rows[FRAMING_ROW].Visible = true;
            m_channelEntryControl.Label.Text = LanguageResources.ChannelCaption;
            m_framingReportControl.Label.Text = LanguageResources.FramingCaption;
        }

        private void AddSubControls()
        {
            this.AddDynamicControl(m_channelEntryControl);
            this.AddDynamicControl(m_framingReportControl);
        }

        /// <summary>
        /// Appends one row of two cells, label then value, inside BeginInit/EndInit on the table.
        /// Each call adds a new row, which is why UpdateLayout calls AddSubControls only when the
        /// table is empty.
        /// </summary>
        private void AddDynamicControl(GenericCellReportControl control)
        {
            XRTableRow row = new XRTableRow();
            this.m_table.BeginInit();
            row.Cells.AddRange(new XRTableCell[] { control.Label, control.Value });
            this.m_table.Rows.Add(row);
            this.m_table.EndInit();
        }



        #endregion

        #region Fields
        private readonly GenericCellReportControl m_channelEntryControl;
        private readonly GenericCellReportControl m_framingReportControl;
        #endregion



        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Both fractional controls are created in InitializeComponent with the same LocationFloat.
        /// Only m_table is added to the detail band there, so they join the band only through the
        /// AddDs0Section and AddE0Section setters.
        /// </summary>
        private Ralsanex.Protocol.Client.DsnPdh.Ds0FractionalConfigReportCtrl m_ds0ConfigCtrl;
        private Ralsanex.Protocol.Client.DsnPdh.E0FractionalConfigurationReportCtrl m_e0ConfigCtrl;
        private XRTable m_table;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ds0ConfigCtrl = new Ralsanex.Protocol.Client.DsnPdh.Ds0FractionalConfigReportCtrl();
            this.m_e0ConfigCtrl = new Ralsanex.Protocol.Client.DsnPdh.E0FractionalConfigurationReportCtrl();
            this.m_table = new DevExpress.XtraReports.UI.XRTable();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_table});
            this.m_detailBand.HeightF = 93.75F;
            // 
            // m_ds0ConfigCtrl
            // 
            this.m_ds0ConfigCtrl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 87.83334F);
            this.m_ds0ConfigCtrl.Name = "m_ds0ConfigCtrl";
            this.m_ds0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ds0ConfigCtrl.SizeF = new System.Drawing.SizeF(487.9167F, 400.2083F);
            m_ds0ConfigCtrl.Text = "xrLabel1";

            // 
            // m_e0ConfigCtrl
            // 
            this.m_e0ConfigCtrl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 87.83334F);
            this.m_e0ConfigCtrl.Name = "m_e0ConfigCtrl";
            this.m_e0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_e0ConfigCtrl.SizeF = new System.Drawing.SizeF(487.9167F, 480.2083F);
            m_e0ConfigCtrl.Text = "xrLabel1";

            // 
            // ThroughDsnPdhMuxedConfigurationReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

    }
}
