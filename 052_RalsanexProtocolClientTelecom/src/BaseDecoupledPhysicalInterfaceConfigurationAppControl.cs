/*
 * Configuration control base that holds a fixed transmission direction and a Tx and Rx DsnPdh
 * mapping, and rebuilds its sub-controls once both mappings are set and accepted by the subclass.
 * The Tx and Rx setters store the new value. If both stored mappings differ from None and both
 * pass ValidateMapping, the setter calls the base AddSubControls. The sealed overrides pass the
 * base class's build, wrap and unwrap hooks to the abstract OnPhysicalInterface* members, and the
 * build hook receives the two stored mappings. Subclasses supply the controls and the mapping
 * check but cannot replace this forwarding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public abstract class BaseDecoupledPhysicalInterfaceConfigurationAppControl : ParentConfigurationAppControl, IBaseDecoupledPhysicalInterfaceConfigurationControlView
    {
        #region Nested Members

        /// <summary>
        /// Last values accepted by the TxMapping and RxMapping setters. They are read together
        /// whenever sub-controls are built.
        /// </summary>
        DsnPdhMapping m_txCurrentMapping;
        DsnPdhMapping m_rxCurrentMapping;
        #endregion

        #region Protected Properties

        /// <summary>
        /// Builds the sub-controls for one Tx/Rx pair. OnAddSubControlsIntoSinglePanel calls it
        /// with the two stored mappings.
        /// </summary>
        protected abstract List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControls(DsnPdhMapping txMapping, DsnPdhMapping rxMapping);

        protected abstract void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationUIFactory factory);

        protected abstract void OnPhysicalInterfaceUnwrapControlsFromViewItems();

        /// <summary>
        /// Decides whether a mapping is supported. Both stored mappings are passed to it each time
        /// either setter changes a value.
        /// </summary>
        protected abstract bool ValidateMapping(DsnPdhMapping mapping);
        #endregion

        #region Constructors
        protected BaseDecoupledPhysicalInterfaceConfigurationAppControl(TransmissionDirection transmissionDirection)
        {
            // Set only here; the private setter keeps the direction fixed for the life of the
            // control.
            TransmissionDirection = transmissionDirection;
            UseMultiColumn = false;
        }
        #endregion

        #region Protected Methods
        protected sealed override List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoSinglePanel()
        {
            return OnPhysicalInterfaceAddSubControls(m_txCurrentMapping, m_rxCurrentMapping);
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            OnPhysicalInterfaceWrapControlsInViewItems(factory);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            OnPhysicalInterfaceUnwrapControlsFromViewItems();
        }


        #endregion

        #region IBaseDecoupledPhysicalInterfaceConfigurationControlView Members

        public TransmissionDirection TransmissionDirection
        {
            get;
            private set;
        }

        public DsnPdhMapping TxMapping
        {
            set
            {
                // None is refused through Guard before any field changes, so the stored mapping
                // keeps its previous value.
                Guard.ThrowIfTrue(value == DsnPdhMapping.None, new ApplicationException("DsnPdhMapping type must be different from None"));
                if (m_txCurrentMapping != value)
                {
                    m_txCurrentMapping = value;

                    // Both directions' mappings are validated before sub-controls are built.
                    // Setting the same value again does not rebuild.
                    if(m_txCurrentMapping != DsnPdhMapping.None && m_rxCurrentMapping != DsnPdhMapping.None && ValidateMapping(m_txCurrentMapping) && ValidateMapping(m_rxCurrentMapping))
                        AddSubControls();
                }
            }
        }

        public DsnPdhMapping RxMapping
        {
            set
            {
                Guard.ThrowIfTrue(value == DsnPdhMapping.None, new ApplicationException("DsnPdhMapping type must be different from None"));
                if (m_rxCurrentMapping != value)
                {
                    m_rxCurrentMapping = value;

                    // Same rule as TxMapping: an Rx change rechecks the stored Tx mapping too, so
                    // a change in either direction can trigger a rebuild.
                    if (m_txCurrentMapping != DsnPdhMapping.None && m_rxCurrentMapping != DsnPdhMapping.None && ValidateMapping(m_txCurrentMapping) && ValidateMapping(m_rxCurrentMapping))
                        AddSubControls();

                }
            }
        }

        #endregion

        #region IBaseDelegatedConfigurationControlView Members

        public string TitleText
        {
            // Write-only; the text is handed to the base SetTitle.
            set { SetTitle(value); }
        }
        #endregion


    }
}
