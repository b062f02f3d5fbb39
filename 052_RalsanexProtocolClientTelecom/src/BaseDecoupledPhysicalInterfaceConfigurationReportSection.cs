/*
 * Report-section counterpart of the decoupled physical-interface control. It stores a Tx and Rx
 * DsnPdh mapping and a transmission direction written by the presenter, and asks the subclass to
 * add report content when a mapping changes. Wrap and unwrap calls from the report framework are
 * passed on to abstract hooks that subclasses implement.
 */
using System;
using System.Linq;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.Telecom
{
    public abstract class BaseDecoupledPhysicalInterfaceConfigurationReportSection : ApplicationReportSection, IBaseDecoupledPhysicalInterfaceConfigurationControlReportView
    {


        #region Nested Members

        DsnPdhMapping m_txCurrentMapping;
        DsnPdhMapping m_rxCurrentMapping;
        TransmissionDirection m_transmissionDirection;

        #endregion

        #region Protected Properties
        /// <summary>
        /// Adds report content for the given pair. The mapping setters call it directly, not
        /// through a base build step.
        /// </summary>
        protected abstract void OnPhysicalInterfaceAddSubControls(DsnPdhMapping txMapping, DsnPdhMapping rxMapping);

        protected abstract void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationReportViewItemFactory factory);

        protected abstract void OnPhysicalInterfaceUnwrapControlsFromViewItems();

        protected abstract bool ValidateMapping(DsnPdhMapping mapping);
        #endregion

        #region Protected Methods
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            OnPhysicalInterfaceWrapControlsInViewItems(factory);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            OnPhysicalInterfaceUnwrapControlsFromViewItems();
        }
        #endregion

        #region IBaseDelegatedConfigurationControlView Members

        public DsnPdhMapping TxMapping
        {
            set 
            {
                Ralsanex.Kernos.Framework.Core.Guard.ThrowIfTrue(value == DsnPdhMapping.None, new ApplicationException("DsnPdhMapping type must be different from None"));
                if(m_txCurrentMapping != value)
                {
                    m_txCurrentMapping = value;

                    // Only the incoming value goes through ValidateMapping; the stored Rx mapping
                    // is only compared with None. Example: Rx is already set and a new Tx passes
                    // validation, so content is added for the pair without revalidating Rx.
                    if (ValidateMapping(value) && m_txCurrentMapping != DsnPdhMapping.None && m_rxCurrentMapping != DsnPdhMapping.None)
                        OnPhysicalInterfaceAddSubControls(m_txCurrentMapping, m_rxCurrentMapping);
                }
            }
        }

        public DsnPdhMapping RxMapping
        {
            set 
            {
                Ralsanex.Kernos.Framework.Core.Guard.ThrowIfTrue(value == DsnPdhMapping.None, new ApplicationException("DsnPdhMapping type must be different from None"));
                if (m_rxCurrentMapping != value)
                {
                    m_rxCurrentMapping = value;

                    // Mirror of TxMapping: the new Rx value is validated, and the stored Tx value
                    // is only compared with None.
                    if (ValidateMapping(value) && m_txCurrentMapping != DsnPdhMapping.None && m_rxCurrentMapping != DsnPdhMapping.None)
                        OnPhysicalInterfaceAddSubControls(m_txCurrentMapping, m_rxCurrentMapping);

                }
            }
        }

        /// <summary>
        /// Plain stored value, written by the presenter in its constructor.
        /// </summary>
        public TransmissionDirection TransmissionDirection
        {
            get { return m_transmissionDirection; }
            set { m_transmissionDirection = value; }
        }


        #endregion
    }
}
