/*
 * Builds the receive-side report section for a single-through topology, showing three PDH physical
 * interface settings: termination, line coding and framing. The constructor creates the three cell
 * controls after InitializeComponent and titles them from language resources. The overrides add
 * the controls as table rows, wrap or unwrap them into view items, and accept only PDH mappings.
 * The view interface reads each control's list view item through LineCoding, Termination and
 * Framing.
 */
using System.ComponentModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class ThroughPdhPhysicalInterfaceConfigurationReportSection : PhysicalInterfaceConfigurationReportSection, IThroughPdhPhysicalInterfaceConfigurationReportView
    {
        private readonly GenericCellReportControl m_lineCodingReportControl;
        private readonly GenericCellReportControl m_terminationReportControl;
        private readonly GenericCellReportControl m_framingReportControl;


        #region Constructors
        /// <summary>
        /// InitializeComponent must run first, because it creates m_table, which AddDynamicControl
        /// fills with rows.
        /// </summary>
        public ThroughPdhPhysicalInterfaceConfigurationReportSection()
            : base(Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough, TransmissionDirection.Rx)
        {
            InitializeComponent();
            m_lineCodingReportControl = new GenericCellReportControl();
            m_terminationReportControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();

            LoadStrings();
        }
        #endregion 


        #region Event Handling
        /// <summary>
        /// The mapping argument is ignored, so the same three controls are wrapped for every
        /// accepted mapping; the unwrap override below releases them in the same order.
        /// </summary>
        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationReportViewItemFactory factory, DsnPdhMapping mapping)
        {
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
            m_terminationReportControl.WrapControlsInViewItems(factory);
            m_framingReportControl.WrapControlsInViewItems(factory);
        }
        protected override void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
            m_terminationReportControl.UnwrapControlsFromViewItems();
            m_framingReportControl.UnwrapControlsFromViewItems();
        }

        /// <summary>
        /// Returns false for any mapping that DsnPdhUtil.IsPdh does not accept, so this section
        /// handles PDH mappings only.
        /// </summary>
        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            return DsnPdhUtil.IsPdh(mapping);
        }
        #endregion

        #region Properties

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

        #endregion
        private void LoadStrings()
        {
            m_lineCodingReportControl.Title = LanguageResources.LineCodingCaption; 
            m_terminationReportControl.Title = LanguageResources.TerminationCaption; 
            m_framingReportControl.Title = LanguageResources.FramingCaption; 
        }


        #region Dynamic view


        /// <summary>
        /// Rows appear in call order, so termination is printed above line coding and framing, even
        /// though the properties list line coding first.
        /// </summary>
        protected override void OnPhysicalInterfaceAddSubControls(DsnPdhMapping mapping)
        {
            AddDynamicControl(m_terminationReportControl);
            AddDynamicControl(m_lineCodingReportControl);
            AddDynamicControl(m_framingReportControl);

        }

        /// <summary>
        /// Adds one table row that holds the control's label cell followed by its value cell, with
        /// the row addition bracketed by BeginInit and EndInit on m_table.
        /// </summary>
        private void AddDynamicControl(
            GenericCellReportControl control)
        {
            var classRow = new XRTableRow();
            ((ISupportInitialize)m_table).BeginInit();
            classRow.Cells.AddRange(new[]{   
           control.Label,    
           control.Value,
            });
            m_table.Rows.Add(classRow);
            ((ISupportInitialize)m_table).EndInit();

        }
        #endregion
    }
}
