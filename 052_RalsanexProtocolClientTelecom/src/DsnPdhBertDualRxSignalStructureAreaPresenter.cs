/*
 * Fills the dual receive signal structure diagram from three setup models: connector, interface
 * and DSN/PDH. On connect, it subscribes one handler per model and builds the rate and mapping
 * lookup lists those handlers use. On disconnect, it drops those lists. Each handler casts the
 * incoming object, throws if the cast fails, and updates the view only when the object is Editable
 * or Readonly. Each handler writes the Tx1/Rx1 row and the Rx2 row of the view together.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Dual Rx, DSN/PDH scenario signal structure area presenter
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Structure content is configured by external classes, e.g. a feature, and drive class size. This is outside the scope of a single feature or the area, and hard if not impossible to divide into more classes.")]
    [CoverageExclude]    
    internal sealed class DsnPdhBertDualRxSignalStructureAreaPresenter : SignalStructureAreaPresenter
    {
        /// <summary>
        /// Built in OnAppConnectModels and cleared in OnAppDisconnectModels; the DSN/PDH handler
        /// dereferences it without a check.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;
        /// <summary>
        /// Same lifetime as the mapping list; the interface handler uses it to turn the interface
        /// selection into display text.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        /// <summary>
        /// The view and model provider are also passed to the base class, but they are kept here
        /// under their dual receive types so the dual-specific members are reachable.
        /// </summary>
        public DsnPdhBertDualRxSignalStructureAreaPresenter(IDualRxSignalStructureAreaView view,
            IDualRxSignalStructureAreaModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager,
            IViewActivationService viewActivationService, IViewItemPresenterFactory viewItemPresenterFactory, IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            // Rejects null before the properties are assigned; the other four dependencies are
            // passed on unchecked here.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        private IDualRxSignalStructureAreaView View { get; set; }

        private IDualRxSignalStructureAreaModelProvider ModelProvider { get; set; }

        protected override void OnAppConnectModels()
        {
            // All three subscriptions use the same delivery rate and are keyed by the provider's
            // transmit-side model IDs.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ConnectorSetupTxID).To(ConnectorSetupTx1Rx1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.InterfaceSetupTxID).To(InterfaceSetupTx1Rx1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupTxID).To(DsnPdhSetupTx1Rx1ReceivedHandler).At(DeliveryRate.OneTickDelayed));

            // The lookup lists are created after the subscriptions are queued, so they must exist
            // before any handler runs.
            m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);
            // Built with both flags false and the layer and mapping globalization processor.
            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        protected override void OnAppDisconnectModels()
        {
            m_dsnPdhMappingValidListReference = null;
            m_validListReferenceRates = null;
        }

        /// <summary>
        /// Maps the connector selection to text for both the main and auxiliary port rows.
        /// </summary>
        private void ConnectorSetupTx1Rx1ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var conSetupTx1Rx1 = dataModel as IDbConnectorSetup;
            // The as cast gives null both for a null input and for an object of another type, so
            // this message covers both cases.
            if (conSetupTx1Rx1 == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }
            
            // Any other state leaves the previously shown connector text unchanged.
            if (conSetupTx1Rx1.State == ObjectState.Editable || conSetupTx1Rx1.State == ObjectState.Readonly)
            {
                // Unlike the rate and mapping lists, these connector lists are rebuilt on every
                // delivery, one for each port position.
                var connectorListTx1Rx1 = new ValidListReferenceConnectors(PortPosition.Main, true);
                var connectorListRx2 = new ValidListReferenceConnectors(PortPosition.Auxiliary, true);

                View.ConnectorTx1Rx1Text = connectorListTx1Rx1.GetString(conSetupTx1Rx1.ConnectorSelection.Value);
                // Looks up the same selection value as the line above, but in the auxiliary-port
                // list, so the two rows can show different text.
                View.ConnectorRx2Text = connectorListRx2.GetString(conSetupTx1Rx1.ConnectorSelection.Value);
            }
        }

        private void InterfaceSetupTx1Rx1ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var ifaceSetupTx1Rx1 = dataModel as IDbInterfaceSetup;
            if (ifaceSetupTx1Rx1 == null)
            {
                throw new ApplicationException("The received InterfaceSetup object is null.");
            }

            // Same state gate as the connector handler: other states skip the update.
            if (ifaceSetupTx1Rx1.State == ObjectState.Editable || ifaceSetupTx1Rx1.State == ObjectState.Readonly)
            {
                // Both rows are written from the same interface selection, so Tx1/Rx1 and Rx2
                // always show the same rate text.
                View.RateTx1Rx1Text = m_validListReferenceRates.GetString(ifaceSetupTx1Rx1.InterfaceSelection.Value);
                View.RateRx2Text = m_validListReferenceRates.GetString(ifaceSetupTx1Rx1.InterfaceSelection.Value);
            }
        }

        private void DsnPdhSetupTx1Rx1ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dsnPdhSetupTx1Rx1 = dataModel as IDbDsnPdhSetup;
            if (dsnPdhSetupTx1Rx1 == null)
            {
                throw new ApplicationException("The received dsnPdhSetup object is null.");
            }

            // Other states leave the mapping lines as they were.
            if (dsnPdhSetupTx1Rx1.State == ObjectState.Editable || dsnPdhSetupTx1Rx1.State == ObjectState.Readonly)
            {
                // The result decides the layout: null or empty selects the single-line branch, and
                // any other text selects the two-line branch.
                string dsnPdhSetupMappingValue = m_dsnPdhMappingValidListReference.GetString(dsnPdhSetupTx1Rx1.Mapping.Value);

                // Both rows get the same layout, so the Tx1/Rx1 and Rx2 diagrams stay in step.
                if (string.IsNullOrEmpty(dsnPdhSetupMappingValue))
                {
                    // In case of "PATTERN" mapping, only show one line in the loopback layout.
                    View.Mapping1Tx1Rx1Text = Telecom.Properties.LanguageResources.Pattern;
                    View.UseMapping2Tx1Rx1 = false;

                    View.Mapping1Rx2Text = Telecom.Properties.LanguageResources.Pattern;
                    View.UseMapping2Rx2 = false;
                }
                else
                {
                    // Here the diagram shows two lines per row: the mapping text first and Pattern
                    // second, with the third line hidden.
                    View.UseMapping2Tx1Rx1 = true;
                    View.Mapping1Tx1Rx1Text = dsnPdhSetupMappingValue;
                    View.UseMapping3Tx1Rx1 = false;
                    View.Mapping2Tx1Rx1Text = Telecom.Properties.LanguageResources.Pattern;

                    View.UseMapping2Rx2 = true;
                    View.Mapping1Rx2Text = dsnPdhSetupMappingValue;
                    View.UseMapping3Rx2 = false;
                    View.Mapping2Rx2Text = Telecom.Properties.LanguageResources.Pattern;
                }
            }
        }
    }
}
