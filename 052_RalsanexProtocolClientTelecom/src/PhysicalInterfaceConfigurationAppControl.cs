/*
 * Base for coupled physical interface panels that keeps the current DS-n/PDH mapping and passes it
 * to mapping-aware hooks. The parent's panel-list and wrap/unwrap callbacks are sealed here and
 * forward to the OnPhysicalInterface* virtuals with the stored mapping. Assigning Mapping stores
 * the new value and, when the subclass's ValidateMapping accepts it, calls AddSubControls. The
 * virtual defaults return null lists, do nothing, and reject every mapping, so a subclass must
 * override ValidateMapping before the setter will rebuild anything.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Client.Telecom
{
    public class PhysicalInterfaceConfigurationAppControl : ParentConfigurationAppControl, IPhysicalInterfaceConfigurationControlView
    {
        private readonly Instrument.FrameworkTypes.TestSetup.Topology m_topology;
        /// <summary>
        /// The Mapping setter updates this even when ValidateMapping rejects the value, so later
        /// wrap, unwrap and panel calls receive the rejected mapping.
        /// </summary>
        private DsnPdhMapping m_currentMapping;

        protected TransmissionDirection TransmissionDirection { get; private set; }

        protected PhysicalInterfaceConfigurationAppControl()
            : this(Instrument.FrameworkTypes.TestSetup.Topology.SinglePort, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Both)
        {
        }

        protected PhysicalInterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology topology, TransmissionDirection transmissionDirection)
        {
            // Guard.ThrowIfTrue is handed an ApplicationException for the Decouple topology,
            // steering decoupled panels to a different base class.
            Guard.ThrowIfTrue(topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple, new ApplicationException(
                    "Use BaseDecoupledPhysicalInterfaceConfigurationReportSection as base class for decoupled"));
            m_topology = topology;
            this.TransmissionDirection = transmissionDirection;

            // Layout starts single-column, and a subclass's ValidateMapping may switch it when a
            // mapping is assigned.
            UseMultiColumn = false;
        }

        protected sealed override List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoSinglePanel()
        {
            return OnPhysicalInterfaceAddSubControlsIntoSinglePanel(m_currentMapping);
        }

        protected sealed override List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoLeftPanel()
        {
            return OnPhysicalInterfaceAddSubControlsIntoLeftPanel(m_currentMapping);
        }

        protected sealed override List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoRightPanel()
        {
            return OnPhysicalInterfaceAddSubControlsIntoRightPanel(m_currentMapping);
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            OnPhysicalInterfaceWrapControlsInViewItems(factory, m_currentMapping);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            OnPhysicalInterfaceUnwrapControlsFromViewItems(m_currentMapping);
        }

        public DsnPdhMapping Mapping
        {
            set
            {
                // We don't handle DsnPdhMapping.None
                Guard.ThrowIfTrue(value == DsnPdhMapping.None, new ApplicationException(
                    "DsnPdhMapping type must be different from None"));

                // Assigning the mapping that is already stored does nothing: there is no
                // validation and no rebuild, so sending the same value again never refreshes the
                // panels.
                if (m_currentMapping != value)
                {
                    m_currentMapping = value;

                    // ValidateMapping runs before AddSubControls, so any layout it sets, such as
                    // UseMultiColumn, is already in place by the time AddSubControls is called.
                    if (this.ValidateMapping(value))
                    {
                        AddSubControls();
                    }
                }
            }
        }

        public string TitleText
        {
            set
            {
                SetTitle(value);
            }
        }

        protected virtual List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoSinglePanel(DsnPdhMapping mapping)
        {
            return null;
        }

        protected virtual List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoLeftPanel(DsnPdhMapping mapping)
        {
            return null;
        }

        protected virtual List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoRightPanel(DsnPdhMapping mapping)
        {
            return null;
        }

        protected virtual void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationUIFactory factory, DsnPdhMapping mapping)
        {
        }

        protected virtual void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
        }

        /// <summary>
        /// Because this rejects by default, a subclass that does not override it never triggers
        /// AddSubControls from the Mapping setter.
        /// </summary>
        protected virtual bool ValidateMapping(DsnPdhMapping mapping)
        {
            return false;
        }
    }
}
