/*
 * Report section that lists interface configuration settings as rows of a DevExpress table and
 * builds its title from the interface rate. Construction fixes a topology and a transmission
 * direction and creates three label/value cell controls, for termination, LBO and line coding. It
 * gives them localized titles and then adds only the rows that configuration calls for. The three
 * list view items exposed to the view interfaces come from those controls, and wrapping or
 * unwrapping view items is passed on to each one. Topology, direction and port position are
 * read-only, so a different row layout needs a new section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Connectors
{
    public partial class InterfaceConfigurationReportSection :
        ApplicationReportSection,
        ITxInterfaceConfigurationControlReportView,
        IRxInterfaceConfigurationControlReportView,
        ICoupledElectricalInterfaceConfigurationControlReportView,
        IThroughInterfaceConfigurationControlReportView,
        IInterfaceConfigurationReportView
    {
        #region Fields
        /// <summary>
        /// Each control supplies a label cell and a value cell for one table row, plus the list
        /// view item exposed by the matching property; all three exist even when their row is not
        /// added.
        /// </summary>
        private readonly GenericCellReportControl m_lineCodingReportControl;
        private readonly GenericCellReportControl m_terminationReportControl;
        private readonly GenericCellReportControl m_lboReportControl;
        private readonly Topology m_topology;
        private readonly TransmissionDirection m_transmissionDirection;
        /// <summary>
        /// Set only by the DualRx constructor; the other constructors leave the enum's default,
        /// which InterfaceRate reads only for DualRx.
        /// </summary>
        private readonly PortPosition m_portPosition;

        #endregion

        #region Construction

        /// <summary>
        /// The chained constructor builds the rows before the port position is checked and stored.
        /// Rows depend only on topology and direction, so this later assignment does not change
        /// them.
        /// </summary>
        public InterfaceConfigurationReportSection(TransmissionDirection transmissionDirection, PortPosition portPosition) :
            this (Topology.DualRx, transmissionDirection)
        {
            Guard.ThrowIfFalse(portPosition == PortPosition.Main || portPosition == PortPosition.Auxiliary, new ArgumentException("PortPosition for a dualRx topology should be either Main or Auxiliary."));
            m_portPosition = portPosition;
        }


        /// <summary>
        /// Default layout is SinglePort with Both directions, which adds all three rows.
        /// </summary>
        public InterfaceConfigurationReportSection() :
            this (Topology.SinglePort, TransmissionDirection.Both)
        { }

        public InterfaceConfigurationReportSection(Topology topology, TransmissionDirection transmissionDirection)
        {
            m_topology = topology;
            m_transmissionDirection = transmissionDirection;
            // InitializeComponent must run first because it creates m_table, which
            // AddControlsBasedOnConfiguration fills; LoadStrings sets the titles before the rows
            // are added.
            InitializeComponent();
            m_lineCodingReportControl = new GenericCellReportControl();
            m_terminationReportControl = new GenericCellReportControl();
            m_lboReportControl = new GenericCellReportControl();
            LoadStrings();
            AddControlsBasedOnConfiguration();
        }


        #endregion

        #region ApplicationReportSection Overriden Methods

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
            m_terminationReportControl.WrapControlsInViewItems(factory);
            m_lboReportControl.WrapControlsInViewItems(factory);

        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
            m_terminationReportControl.UnwrapControlsFromViewItems();
            m_lboReportControl.UnwrapControlsFromViewItems();
        }

        #endregion
        
        #region ITxInterfaceConfigurationControlReportView Members

        public IListViewItem LBO
        {
            get
            {
                return m_lboReportControl.ListValueViewItem;
            }
        }

        #endregion

        #region IRxInterfaceConfigurationControlReportView Members
        public IListViewItem LineCoding
        {
            get
            {
                return m_lineCodingReportControl.ListValueViewItem;
            }
        }

        #endregion

        #region ICoupledElectricalInterfaceConfigurationControlReportView Members

        public IListViewItem Termination
        {
            get
            {
                return m_terminationReportControl.ListValueViewItem;
            }
        }

        #endregion
        
        #region Private Methods

        private void LoadStrings()
        {
            m_lineCodingReportControl.Title = LanguageResources.LineCodingCaption;
            m_terminationReportControl.Title = LanguageResources.TerminationCaption;
            m_lboReportControl.Title = LanguageResources.LBOCaption;
        }

        /// <summary>
        /// Each call appends, so rows appear in call order. Combinations not listed, such as
        /// Decouple with Both or DualRx with Tx, add no rows and leave the table empty. Example:
        /// DualRx with Rx gives a single termination row.
        /// </summary>
        private void AddControlsBasedOnConfiguration()
        {
            if (m_topology == Topology.SinglePort || 
                m_topology == Topology.SingleThrough ||
                m_topology == Topology.DualPort)
            {
                AddDynamicControl(m_terminationReportControl);
                AddDynamicControl(m_lboReportControl);
                AddDynamicControl(m_lineCodingReportControl);
            }
            else if (m_topology == Topology.Decouple &&
                m_transmissionDirection == TransmissionDirection.Rx)
            {
                AddDynamicControl(m_terminationReportControl);
                AddDynamicControl(m_lineCodingReportControl);
            }
            else if (m_topology == Topology.Decouple &&
                m_transmissionDirection == TransmissionDirection.Tx)
            {
                AddDynamicControl(m_lboReportControl);
                AddDynamicControl(m_lineCodingReportControl);
            }
            else if (m_topology == Topology.DualRx &&
                m_transmissionDirection == TransmissionDirection.Both)
            {
                AddDynamicControl(m_lboReportControl);
                AddDynamicControl(m_terminationReportControl);
            }
            else if(m_topology == Topology.DualRx &&
                m_transmissionDirection == TransmissionDirection.Rx)
            {
                AddDynamicControl(m_terminationReportControl);
            }
        }

        /// <summary>
        /// Adds one row holding the control's label cell and then its value cell; BeginInit and
        /// EndInit bracket the change to the table.
        /// </summary>
        private void AddDynamicControl(GenericCellReportControl control)
        {
            XRTableRow row = new XRTableRow();

            m_table.BeginInit();
            row.Cells.AddRange(new[]
            {
                control.Label,
                control.Value
            });
            m_table.Rows.Add(row);

            m_table.EndInit();
        }

        #endregion

        public string InterfaceRate
        {
            set
            {
                // Both suffixes start empty, so topologies other than Decouple and DualRx get the
                // bare rate as the title.
                string transmissionDirection = string.Empty;
                string portPosition = string.Empty;

                if (m_topology == Topology.Decouple)
                {
                    switch (m_transmissionDirection)
                    {
                        case TransmissionDirection.Tx:
                            transmissionDirection = " " + LanguageResources.TxCaption;
                            break;
                        case TransmissionDirection.Rx:
                            transmissionDirection = " " + LanguageResources.RxCaption;
                            break;
                        case TransmissionDirection.Both:
                            // Decouple with Both is rejected here, when the title is set, even
                            // though the constructor accepted that combination.
                            throw new ApplicationException("Transmission direction must be different from Both when the topology is decoupled.");
                    }
                }

                if (m_topology == Topology.DualRx)
                {
                    // Port numbers are appended with no separator: a rate value R becomes R
                    // followed by 1 on the Main port and by 2 on the Auxiliary port.
                    const string mainPortPosition = "1";
                    const string auxiliaryPortPosition = "2";

                    switch (m_portPosition)
                    {
                        case PortPosition.Main:
                            portPosition = mainPortPosition;
                            break;

                        case PortPosition.Auxiliary:
                            portPosition = auxiliaryPortPosition;
                            break;

                        default:
                            throw new ApplicationException("PortPosition should be either Main or Auxiliary for DualRx topology.");
                    }

                }


                // Example: Decouple with Tx gives the rate, a space and the Tx caption; DualRx
                // with Auxiliary gives the rate followed by 2.
                m_xrlblSectionTitle.Text = value + transmissionDirection + portPosition;
            }
        }
    }
}
