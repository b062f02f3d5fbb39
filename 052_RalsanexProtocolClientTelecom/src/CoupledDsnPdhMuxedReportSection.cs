/*
 * Report section that shows a channel row and a framing row in a table, with optional DS0 and E0
 * fractional-configuration subreports in the detail band. The two rows are cell controls created
 * in the constructor and titled from language resources. They are exposed to the presenter as a
 * text view item and a list view item. UpdateReportSectionLayout clears the table and re-adds both
 * rows. The AddDs0Section and AddE0Section setters attach or detach the fractional controls, and
 * wrap and unwrap calls reach all four controls whether or not those sections are attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// A report section for displaying information about a generic port. The information
	/// here consists of the DSn/PDH channel and framing type.
	/// </summary>
	public class CoupledDsnPdhMuxedReportSection : ApplicationReportSection, ICoupledDSnPDHMuxedReportView
	{
        #region Local Members

        /// <summary>
        /// Row controls for the channel and framing values. Each one supplies a Label cell and a
        /// Value cell, which AddDynamicControl places in a single table row.
        /// </summary>
        private readonly GenericCellReportControl m_channelEntryControl;
        private readonly GenericCellReportControl m_framingReportControl;
		#endregion

		#region Constructor
        public CoupledDsnPdhMuxedReportSection()
        {
            // Runs first so the designer-created table and fractional controls exist before the
            // row controls are built and titled.
            InitializeComponent();

            m_channelEntryControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();

            LoadStrings();
        }
		#endregion

		#region ApplicationReportSection Members

        /// <summary>
        /// All four controls are wrapped even when the DS0 or E0 section is detached from the band,
        /// so their view items stay available to the presenter.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            m_framingReportControl.WrapControlsInViewItems(factory);
            m_channelEntryControl.WrapControlsInViewItems(factory);
            m_ds0ConfigCtrl.WrapControlsInViewItems(factory);
            m_e0ConfigCtrl.WrapControlsInViewItems(factory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_framingReportControl.UnwrapControlsFromViewItems();
            m_channelEntryControl.UnwrapControlsFromViewItems();
            m_ds0ConfigCtrl.UnwrapControlsFromViewItems();
            m_e0ConfigCtrl.UnwrapControlsFromViewItems();
        }
		#endregion

		#region ICoupledDSnPDHMuxedReportView Members

		/// <summary>
		/// The framing row's value view item, exposed as a list; ChannelEntry below exposes the
		/// channel row's value as text.
		/// </summary>
		public IListViewItem Framing
		{
			get { return m_framingReportControl.ListValueViewItem; }
		}

		public ITextViewItem ChannelEntry
		{
			get { return m_channelEntryControl.TextValueViewItem; }
		}

        /// <summary>
        /// Updates the report section layout
        /// </summary>
        public void UpdateReportSectionLayout()
        {
            // Each call rebuilds the channel row and framing row, so a later setup delivery does
            // not add them again.
            AddSubControls();
        }

        /// <summary>
        /// Assign row captions
        /// </summary>
        private void LoadStrings()
        {
            m_channelEntryControl.Title = DsnPdh.Properties.LanguageResources.ChannelCaption;
            m_framingReportControl.Title = DsnPdh.Properties.LanguageResources.FramingCaption;
        }

        /// <summary>
        /// Adds report section content
        /// </summary>
        private void AddSubControls()
        {
            // Clearing first keeps the table at exactly two rows, however many times the layout is
            // updated.
            m_table.Rows.Clear();
            AddDynamicControl(m_channelEntryControl);
            AddDynamicControl(m_framingReportControl);
        }

        /// <summary>
        /// Add a control to the report
        /// </summary>
        private void AddDynamicControl(GenericCellReportControl control)
        {
            XRTableRow oRow = new XRTableRow();
            // BeginInit and EndInit bracket each row addition, so the table processes the change
            // once, at EndInit.
            m_table.BeginInit();

            // The label goes in the first cell and the value in the second.
            oRow.Cells.AddRange(new XRTableCell[]{control.Label, control.Value});
            m_table.Rows.Add(oRow);

            m_table.EndInit();
        }

	    public bool AddDs0Section
        {
            set
            {
                // True adds the DS0 control once; false removes it.
                if (value)
                {
                    if (!m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                        m_detailBand.Controls.AddRange(new XRControl[] { m_ds0ConfigCtrl });
                }
                else if (m_detailBand.Controls.Contains(m_ds0ConfigCtrl))
                    m_detailBand.Controls.Remove(m_ds0ConfigCtrl);
               
            }
        }

        public bool AddE0Section
        {
            set
            {
                if (value)
                {
                    // Same add-once, remove-if-present rule as AddDs0Section, applied to the E0
                    // control.
                    if (!m_detailBand.Controls.Contains(m_e0ConfigCtrl))
                        m_detailBand.Controls.AddRange(new XRControl[] { m_e0ConfigCtrl });
                }
                else if (m_detailBand.Controls.Contains(m_e0ConfigCtrl))
                    m_detailBand.Controls.Remove(m_e0ConfigCtrl);
                
            }
        }

        /// <summary>
        /// Returns the DS0 control whether or not it is currently attached to the detail band.
        /// </summary>
        public IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView
        {
            get
            {
                 return m_ds0ConfigCtrl;
            }
        }

        public IE0FractionalConfigurationReportView E0FractionalConfigurationReportView
        {
            get
            {
                 return m_e0ConfigCtrl;
            }
        }
		#endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private Ds0FractionalConfigReportCtrl m_ds0ConfigCtrl;
        private E0FractionalConfigurationReportCtrl m_e0ConfigCtrl;
        private XRTable m_table;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
           
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer setup. It creates the DS0, E0 and table controls and puts only the table in the
        /// detail band. The DS0 and E0 controls share the same location below the table and appear
        /// only when a section setter adds them.
        /// </summary>
        private void InitializeComponent()
        {
            m_ds0ConfigCtrl = new Ds0FractionalConfigReportCtrl();
            m_e0ConfigCtrl = new E0FractionalConfigurationReportCtrl();
            m_table = new XRTable();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {this.m_table});
            this.m_detailBand.HeightF = 35F;
            // 
            // m_ds0ConfigCtrl
            // 
            this.m_ds0ConfigCtrl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 87.83334F);
            this.m_ds0ConfigCtrl.Name = "m_ds0ConfigCtrl";
            this.m_ds0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ds0ConfigCtrl.SizeF = new System.Drawing.SizeF(487.9167F, 400.2083F);
            // 
            // m_e0ConfigCtrl
            // 
            this.m_e0ConfigCtrl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 87.83334F);
            this.m_e0ConfigCtrl.Name = "m_e0ConfigCtrl";
            this.m_e0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_e0ConfigCtrl.SizeF = new System.Drawing.SizeF(487.9167F, 480.2083F);
            // 
            // m_table
            // 
            this.m_table.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_table.Name = "m_table";
            this.m_table.SizeF = new System.Drawing.SizeF(560F, 25F);
            // 
            // CoupledDsnPdhMuxedReportSection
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
