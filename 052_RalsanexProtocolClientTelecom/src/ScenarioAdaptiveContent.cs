/*
 * Base for adaptive content that follows a scenario's Tx and Rx connector and interface setup
 * models and raises at most one content-changed notification per shipment. DoConnectModels
 * registers notifications and connector containers for each direction according to the provider's
 * DirectionConfiguration, and shares one container when both directions are coupled. Each
 * notification handler records whether the helper reported a change and then calls an overridable
 * hook. OnEndShipmentDelivery combines these records with the subclass's EndShipmentDelivery
 * result and clears them, then calls RaiseContentChanged if anything changed.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh.Controller;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Telecom
{
    public abstract class ScenarioAdaptiveContent<TContent, TModelProvider> : ModelDistributionAdaptiveContent<TContent, TModelProvider>,
        IScenarioAdaptiveContent
        where TContent : class, IScenarioAdaptiveContent
        where TModelProvider: class, IScenarioAdaptiveContentModelProvider
    {
        #region Nested Fields

        /// <summary>
        /// Change flags set by the notification handlers during a shipment and cleared at its end
        /// by OnEndShipmentDelivery.
        /// </summary>
        bool m_rxConnectorChanged;
        bool m_txConnectorChanged;
        bool m_rxInterfaceChanged;
        bool m_txInterfaceChanged;
        #endregion

        #region Constructor
        protected ScenarioAdaptiveContent(Application.FrameworkTypes.IUserInputBlocker userInputBlocker, Application.ModelServices.IModelDistributionManagerFactory modelDistributionManager)
            : base(userInputBlocker, modelDistributionManager)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Connector containers created in DoConnectModels. Each stays null for a direction that is
        /// not registered, and RxConnector is the same object as TxConnector when the directions
        /// are BothCoupled.
        /// </summary>
        public IConnectorInterfaceAdaptiveContent TxConnector
        { get; private set; }

        public IConnectorInterfaceAdaptiveContent RxConnector
        { get; private set; }

        public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        { get; private set; }
        #endregion

        #region Protected Methods

        protected sealed override void DoConnectModels(TModelProvider modelProvider) 
        {
            // Tx is registered for every configuration except RxOnly, so in the BothCoupled case
            // TxConnector exists before the Rx branch shares it.
            if (ShouldRegisterTx(modelProvider.DirectionConfiguration)) 
            {
                AddModelForNotification(Application.ModelServices.Delivery.Of(modelProvider.ConnectorSetupTxID).At(1), OnTxConnectorSetupChanged);
                AddModelForNotification(Application.ModelServices.Delivery.Of(modelProvider.InterfaceSetupTxID).At(1), OnTxInterfaceSetupChanged);

                TxConnector = new ConnectorFeatureAdaptiveContentContainer();
                // Runs after TxConnector is created, so subclass registration can use it.
                OnConnectTxModels(modelProvider);
            }
            if (ShouldRegisterRx(modelProvider.DirectionConfiguration))
            {
                if (modelProvider.DirectionConfiguration == DirectionConfiguration.BothCoupled)
                {
                    // No Rx notifications are registered in this case; connector and interface
                    // changes arrive only through the Tx handlers and update the shared container.
                    RxConnector = TxConnector;//same registry for rx and Tx
                }
                else
                {
                    AddModelForNotification(Application.ModelServices.Delivery.Of(modelProvider.ConnectorSetupRxID).At(1), OnRxConnectorSetupChanged);
                    AddModelForNotification(Application.ModelServices.Delivery.Of(modelProvider.InterfaceSetupRxID).At(1), OnRxInterfaceSetupChanged);

                    RxConnector = new ConnectorFeatureAdaptiveContentContainer();
                }
                // Runs after RxConnector is assigned, for both the coupled and the separate case.
                OnConnectRxModels(modelProvider);
            }
            
            // Taken from the provider for every configuration, after the direction-specific setup
            // and before the direction-independent hook.
            InterfaceNameGlobalizationProcessor = modelProvider.InterfaceNameGlobalizationProcessor;

            OnConnectDirectionIndependentModels(modelProvider);
        }

        protected sealed override void OnEndShipmentDelivery()
        {
            // The flags are read and cleared before EndShipmentDelivery runs, so the next shipment
            // starts clean. EndShipmentDelivery comes first in the condition, so it is called on
            // every shipment. Example: only the Tx interface changed and EndShipmentDelivery
            // returns false; connectorChanged is true, so RaiseContentChanged is still called
            // once.
            bool connectorChanged = m_rxConnectorChanged || m_txConnectorChanged || m_rxInterfaceChanged || m_txInterfaceChanged;
            m_rxConnectorChanged = false;
            m_txConnectorChanged = false;
            m_rxInterfaceChanged = false;
            m_txInterfaceChanged = false;
            if (EndShipmentDelivery() || connectorChanged)
            {
                RaiseContentChanged();
            }
        }

        /// <summary>
        /// Subclass step run at the end of every shipment. A true result triggers
        /// RaiseContentChanged even when no connector or interface flag is set.
        /// </summary>
        protected abstract bool EndShipmentDelivery();
        #endregion

        #region Private Methods
        bool ShouldRegisterTx(DirectionConfiguration directionConfiguration)
        { return (directionConfiguration != DirectionConfiguration.RxOnly); }

        bool ShouldRegisterRx(DirectionConfiguration directionConfiguration)
        { return (directionConfiguration != DirectionConfiguration.TxOnly); }

        bool OnRxConnectorSetupChanged(IDbObject datamodel)
        {
            // Assigns rather than combines, so the flag reflects the latest Rx connector
            // notification in the shipment. The hook runs after the container has been updated.
            m_rxConnectorChanged = ConnectorFeatureAdaptiveContentHelper.OnConnectorSetupChanged(datamodel, RxConnector);
            RxConnectorSetupChanged(datamodel);
            return false;
        }

        bool OnTxConnectorSetupChanged(IDbObject datamodel)
        {
            m_txConnectorChanged = ConnectorFeatureAdaptiveContentHelper.OnConnectorSetupChanged(datamodel, TxConnector);
            TxConnectorSetupChanged(datamodel);
            return false;
        }

        bool OnTxInterfaceSetupChanged(IDbObject datamodel)
        {
            // Same pattern as the connector handlers, using the helper's interface-setup check on
            // the Tx container.
            m_txInterfaceChanged = ConnectorFeatureAdaptiveContentHelper.OnInterfaceSetupChanged(datamodel, TxConnector);
            TxInterfaceSetupChanged(datamodel);
            return false;
        }

        bool OnRxInterfaceSetupChanged(IDbObject datamodel)
        {
            m_rxInterfaceChanged = ConnectorFeatureAdaptiveContentHelper.OnInterfaceSetupChanged(datamodel, RxConnector);
            RxInterfaceSetupChanged(datamodel);
            return false;
        }

        protected virtual void OnConnectTxModels(TModelProvider modelProvider)
        { }
        protected virtual void OnConnectRxModels(TModelProvider modelProvider)
        { }
        protected virtual void OnConnectDirectionIndependentModels(TModelProvider modelProvider)
        { }
        
        protected virtual void TxConnectorSetupChanged(IDbObject datamodel)
        { }
        protected virtual void RxConnectorSetupChanged(IDbObject datamodel)
        { }
        protected virtual void TxInterfaceSetupChanged(IDbObject datamodel)
        { }
        protected virtual void RxInterfaceSetupChanged(IDbObject datamodel)
        { }
        #endregion

        
    }

}
