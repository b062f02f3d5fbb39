/*
 * Builds the physical-interface part of a decoupled DSn report as a table of label/value rows for
 * LBO, line coding, termination and framing. OnPhysicalInterfaceAddSubControls receives the Tx and
 * Rx mappings and chooses which rows to add from this section's TransmissionDirection and the
 * mapping pair. All four cell pairs are wrapped into view items and unwrapped through the
 * physical-interface hooks, whether or not their row was added. The presenter reaches each value
 * through the LBO, LineCoding, Termination and Framing properties. ValidateMapping also accepts E1
 * alongside the DSn mappings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DecoupledDsnPhysicalInterfaceConfigurationReportSection : BaseDecoupledPhysicalInterfaceConfigurationReportSection, IDecoupledDsnPhysicalInterfaceConfigurationReportView
    {
        public DecoupledDsnPhysicalInterfaceConfigurationReportSection()
        {
            // Here the designer code runs before the cell pairs are created, so the table already
            // exists when rows are first added.
            InitializeComponent();

            m_lineCodingReportControl = new GenericCellReportControl();
            m_terminationReportControl = new GenericCellReportControl();
            m_lboReportControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();

            // Each cell pair's title comes from the language resources, which sets the caption
            // shown in its label cell.
            LoadStrings();
        }

        protected override void OnPhysicalInterfaceAddSubControls(DsnPdhMapping txMapping, DsnPdhMapping rxMapping)
        {
            // In the Tx direction the row order is LBO, line coding, then framing; for example, Tx
            // Ds1 with Rx Ds1 gives all three rows, while Tx E1 with Rx Ds3E1 gives line coding
            // alone.
            if (TransmissionDirection == TransmissionDirection.Tx)
            {
                // LBO is left out only for the E1 Tx with Ds3E1 Rx pair.
                if (txMapping != DsnPdhMapping.E1 || rxMapping != DsnPdhMapping.Ds3E1)
                {
                    AddDynamicControl(m_lboReportControl);
                }

                AddDynamicControl(m_lineCodingReportControl);

                // Framing is shown only when both directions use the same mapping and that mapping
                // is Ds1, Ds3Ds1 or Ds3.
                if ((txMapping == DsnPdhMapping.Ds1 && rxMapping == DsnPdhMapping.Ds1) ||
                    (txMapping == DsnPdhMapping.Ds3Ds1 && rxMapping == DsnPdhMapping.Ds3Ds1) ||
                    (txMapping == DsnPdhMapping.Ds3 && rxMapping == DsnPdhMapping.Ds3))
                {
                    AddDynamicControl(m_framingReportControl);
                }
            }
            else if (TransmissionDirection == TransmissionDirection.Rx)
            {
                // In the Rx direction the mappings are ignored: termination, line coding and
                // framing are always added, and there is no LBO row.
                AddDynamicControl(m_terminationReportControl);
                AddDynamicControl(m_lineCodingReportControl);
                AddDynamicControl(m_framingReportControl);
            }
        }

        protected override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Wrapping every cell pair, including those with no row for the current mappings,
            // means every property below returns the pair's view item.
            m_lboReportControl.WrapControlsInViewItems(factory);
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
            m_framingReportControl.WrapControlsInViewItems(factory);
            m_terminationReportControl.WrapControlsInViewItems(factory);
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
            m_framingReportControl.WrapControlsInViewItems(factory);
        }

        protected override void OnPhysicalInterfaceUnwrapControlsFromViewItems()
        {
            // Unwrapping covers the same pairs as wrapping, so no pair keeps a view item after the
            // section is unwrapped.
            m_lboReportControl.UnwrapControlsFromViewItems();
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
            m_framingReportControl.UnwrapControlsFromViewItems();
            m_terminationReportControl.UnwrapControlsFromViewItems();
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
            m_framingReportControl.UnwrapControlsFromViewItems();
        }

        /// <summary>
        /// E1 is accepted in addition to whatever DsnPdhUtil.IsDsn accepts.
        /// </summary>
        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            return DsnPdhUtil.IsDsn(mapping)
                || mapping == DsnPdhMapping.E1;
        }

        public IListViewItem LBO
        {
            get 
            {
                // Each property forwards to its cell pair's list value item, which the presenter
                // uses to fill in that row's value.
                return m_lboReportControl.ListValueViewItem;
            }
        }

        public IListViewItem LineCoding
        {
            get
            {
                return m_lineCodingReportControl.ListValueViewItem;
            }
        }

        public IListViewItem Termination
        {
            get
            {
                return m_terminationReportControl.ListValueViewItem;
            }
        }

        public IListViewItem Framing
        {
            get
            {
                return m_framingReportControl.ListValueViewItem;
            }
        }

        #region Private Methods

        private void LoadStrings()
        {
            m_lineCodingReportControl.Title = LanguageResources.LineCodingCaption;
            m_terminationReportControl.Title = LanguageResources.TerminationCaption;
            m_lboReportControl.Title = LanguageResources.LBOCaption;
            m_framingReportControl.Title = LanguageResources.FramingCaption;
        }

        private void AddDynamicControl(GenericCellReportControl control)
        {
            var row = new XRTableRow();

            // The table is placed in a deferred-init state around the addition, so its layout is
            // recalculated once after both cells are in the row; this method only appends and
            // never clears rows.
            m_table.BeginInit();

            row.Cells.Add(control.Label);
            row.Cells.Add(control.Value);
            m_table.Rows.Add(row);

            m_table.EndInit();
        }

        #endregion

        /// <summary>
        /// The four pairs are created once in the constructor and reused for every row rebuild.
        /// </summary>
        readonly GenericCellReportControl m_lineCodingReportControl;
        readonly GenericCellReportControl m_terminationReportControl;
        readonly GenericCellReportControl m_lboReportControl;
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
            this.m_table = new DevExpress.XtraReports.UI.XRTable();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_table});
            this.m_detailBand.HeightF = 93.75F;
            // 
            // DecoupledDsnPhysicalInterfaceConfigurationReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private IContainer components;
        /// <summary>
        /// The designer puts this table in the detail band with no rows;
        /// OnPhysicalInterfaceAddSubControls fills it.
        /// </summary>
        private XRTable m_table;
    }
}
