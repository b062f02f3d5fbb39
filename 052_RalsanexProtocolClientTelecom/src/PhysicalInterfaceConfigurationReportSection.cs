/*
 * Provides a base report section for physical interface configuration that reacts to the DSn/PDH
 * mapping set on it. The Mapping setter stores each new mapping and, when the overridable
 * ValidateMapping accepts it, lets the derived class add its sub-controls. Wrapping and unwrapping
 * in view items are sealed here and forwarded to derived hooks along with the stored mapping.
 * Because the default ValidateMapping returns false, this class on its own never adds
 * sub-controls.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class PhysicalInterfaceConfigurationReportSection : ApplicationReportSection, IPhysicalInterfaceConfigurationControlView  
    {
        /// <summary>
        /// Written only by the Mapping setter and passed to the wrap and unwrap hooks.
        /// </summary>
        private DsnPdhMapping m_currentMapping;
        private IContainer components;

        protected TransmissionDirection TransmissionDirection { get; private set; }

        public PhysicalInterfaceConfigurationReportSection()
            : this(Instrument.FrameworkTypes.TestSetup.Topology.SinglePort, TransmissionDirection.Tx)
        { }

        public PhysicalInterfaceConfigurationReportSection(Instrument.FrameworkTypes.TestSetup.Topology topology, TransmissionDirection transmissionDirection)
        {
            // Decoupled topologies need a different base class, so constructing this one with
            // Instrument.FrameworkTypes.TestSetup.Topology.Decouple throws.
            Guard.ThrowIfTrue(topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple,
                new ApplicationException("Use BaseDecoupledPhysicalInterfaceConfigurationAppControl as base class for decoupled"));
            this.TransmissionDirection = transmissionDirection;
            this.InitializeComponent();
            this.LoadStrings();
        }

        /// <summary>
        /// Sealed, so derived classes take part only through
        /// OnPhysicalInterfaceWrapControlsInViewItems, which also receives the current mapping.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            OnPhysicalInterfaceWrapControlsInViewItems(factory, m_currentMapping);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            OnPhysicalInterfaceUnwrapControlsFromViewItems(m_currentMapping);
        }


        #region IPhysicalInterfaceConfigurationControlView Members

        public string TitleText
        {
            set
            {
            }
        }

        public Ralsanex.Protocol.Instrument.TFDsnTypes.DsnPdhMapping Mapping
        {
            set
            {
                // None throws, and setting the same mapping again does nothing, so sub-controls
                // are added at most once per change of value.
                Guard.ThrowIfTrue(value == DsnPdhMapping.None,
                                  new ApplicationException("DsnPdhMapping type must be different from None"));
                if (this.m_currentMapping != value)
                {
                    // The mapping is stored before validation, so a rejected mapping still becomes
                    // the current one passed to the wrap and unwrap hooks.
                    m_currentMapping = value;
                    if (ValidateMapping(value))
                    {
                        OnPhysicalInterfaceAddSubControls(value);
                    }
                }
            }
        }

        #endregion

        private void LoadStrings()
        {
        }

        protected virtual void OnPhysicalInterfaceAddSubControls(DsnPdhMapping mapping)
        {
        }

        protected virtual void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationReportViewItemFactory factory, DsnPdhMapping mapping)
        {
        }

        protected virtual void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
        }

        /// <summary>
        /// The default rejects every mapping; derived classes override it to name the mappings they
        /// lay out.
        /// </summary>
        protected virtual bool ValidateMapping(DsnPdhMapping mapping)
        {
            return false;
        }

        private void SetTitle(string title)
        {
            m_xrlblSectionTitle.Text = title;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            m_detailBand.HeightF = 93.75F;
            // 
            // PhysicalInterfaceConfigurationReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            m_detailBand});
            this.Version = "10.2";
            ((ISupportInitialize)(this)).EndInit();

        }
    }
}
