using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Base class for implementing a through signal structure report presenter.
    /// </summary>
    abstract class ThroughSignalStructureAreaReportPresenter :
        DbModelApplicationViewPresenter
    {
        #region Private Member Fields

        /// <summary>
        /// Created in OnApplicationConnectModels and set to null in OnApplicationDisconnectModels,
        /// so it is only usable while models are connected.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        #endregion 

        #region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The view implemented by this class.</param>
        /// <param name="modelProvider">The mode provider containing the required models. The exact model types are specified in the domain specific classes.</param>
        /// <param name="modelDistributionManager">The model distribution manager needed for distributing models received from MTP.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory needed for presenting objects in the view using a unique context based on owner and view.</param>
        public ThroughSignalStructureAreaReportPresenter(
            IThroughSignalStructureAreaReportView view,
            IThroughSignalStructureAreaReportModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The name passed to the guard is "applicationViewContent" rather than "view", so that
            // is the parameter name the exception reports.
            Guard.ThrowIfParamNull(view, "applicationViewContent");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // Derived classes cannot see this View or ModelProvider because both are private; a
            // subclass that needs them has to keep its own copy.
            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// This method is defined by the DS application framework. Called by the owner of the presenter, before ConnectView is called.
        /// <para>To balance the call of this method, <see cref="OnApplicationDisconnectView"/> needs to be called before disposing this presenter.</para>
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            OnTelecomAppConnectView();
        }

        /// <summary>
        /// This method is defined by the DS application framework. Called by the owner of the presenter, before invoking Dispose().
        /// </summary>
        /// <remarks>
        /// To balance the call of this method, <see cref="OnApplicationConnectView"/> needs to be called before calling this method.
        /// </remarks>
        protected sealed override void OnApplicationDisconnectView()
        {
            OnTelecomAppDisconnectView();
        }

        /// <summary>
        /// This method is defined by the DS application framework. Called by the owner of the presenter, before ConnectModels is called.
        /// <para>To balance the call of this method, <see cref="OnApplicationDisconnectModels" />. needs to be called before disposing this presenter.</para>
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Both setups are delivered at DeliveryRate.Instant, so the connector and rate text are
            // refreshed on every delivery, not only the first.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ConnectorSetupID).To(ConnectorSetupReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.InterfaceSetupID).To(InterfaceSetupReceivedHandler).At(DeliveryRate.Instant));

            // Created after the distributions are registered but before the derived hook runs, so
            // derived OnTelecomAppConnectModels code can rely on it being set.
            m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);
            OnTelecomAppConnectModels();
        }

        /// <summary>
        /// This method is defined by the DS application framework. Called by the owner of the presenter, before Dispose() is called.
        /// </summary>
        /// <remarks>
        /// To balance the call of this method, <see cref="OnApplicationConnectModels" />  needs to be called before calling this method.
        /// </remarks>
        protected sealed override void OnApplicationDisconnectModels()
        {
            // The derived hook runs first, while m_validListReferenceRates is still set; it is
            // cleared only afterwards.
            OnTelecomAppDisconnectModels();
            
            m_validListReferenceRates = null;
        }

        protected sealed override void OnAllObjectsDeliveredOnce()
        {
            OnTelecomAppAllObjectsDeliveredOnce();
        }

        protected sealed override void OnBeginShipmentDelivery()
        {
            OnTelecomAppBeginShipmentDelivery();
        }

        protected sealed override void OnEndShipmentDelivery()
        {
            OnTelecomAppEndShipmentDelivery();
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            OnTelecomAppRegisterViewItemPresenter();
        }

        protected sealed override void OnSomeObjectsPendingFirstDelivery()
        {
            OnTelecomAppSomeObjectsPendingFirstDelivery();
        }

        #endregion 

        #region Protected Properties

        /// <summary>
        /// The view implemented by this class.
        /// </summary>
        private IThroughSignalStructureAreaReportView View
        {
            get;
            set;
        }

        /// <summary>
        /// The model provider needed by domain specific classes.
        /// </summary>
        private IThroughSignalStructureAreaReportModelProvider ModelProvider
        {
            get;
            set;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called by <see cref="OnApplicationConnectView"/>. Specific application should implement this, do not call it manually.
        /// </summary>
        /// <remarks>
        /// If a derived class overrides this method, it must call its base method.
        /// </remarks>
		protected virtual void OnTelecomAppConnectView()
        {
        }

        /// <summary>
        /// Called by <see cref="OnApplicationDisconnectView"/>. Specific application should implement this, do not call it manually.
        /// </summary>
        /// <remarks>
        /// If a derived class overrides this method, it must call its base method.
        /// </remarks>
        protected virtual void OnTelecomAppDisconnectView()
        {
        }

        /// <summary>
        /// Called by <see cref="OnApplicationConnectModels"/>. Specific application should implement this, do not call it manually.
        /// </summary>
        /// <remarks>
        /// If a derived class overrides this method, it must call its base method.
        /// </remarks>
        protected virtual void OnTelecomAppConnectModels()
        {
        }

        /// <summary>
        /// Called by <see cref="OnApplicationDisconnectModels"/>. Specific application should implement this, do not call it manually.
        /// </summary>
        /// <remarks>
        /// If a derived class overrides this method, it must call its base method.
        /// </remarks>
        protected virtual void OnTelecomAppDisconnectModels()
        {
        }

        /// <summary>
        /// Called when all objects has been delivered at least one time. Derived classes should override this to have a way of be able to respond specifically in cases when the databse is empty or has been deleted, and still update the user interface.
        /// </summary>
        protected virtual void OnTelecomAppAllObjectsDeliveredOnce()
        {
        }

        /// <summary>
        /// Called when the environment is about to start delivering objects. Derived classes should override this to have a way of performing custom actions before object delivery starts.
        /// </summary>
        protected virtual void OnTelecomAppBeginShipmentDelivery()
        {
        }

        /// <summary>
        /// Called when the environment has delivered all objects. Derived classes should override this to have a way of performing custom actions after the environment has finished delivering objects, if it needs to be done before the object model is updated.
        /// </summary>
        protected virtual void OnTelecomAppEndShipmentDelivery()
        {
        }

        /// <summary>
        /// Registers the ViewItemPresenters that provides the contexts to be used by the view items. Called at some time when the view is connected. In a typical view the childviews are registered here.
        /// </summary>
        protected virtual void OnTelecomAppRegisterViewItemPresenter()
        {
        }

        /// <summary>
        /// Called when some objects have been received after <see cref="OnAllObjectsDeliveredOnce"/> has been called. Derived classes should override this to have a way of be able to respond specifically in cases when the database is empty or has been deleted, when the updates of the object model are done. Example: Empty existing grids of content.
        /// </summary>
        protected virtual void OnTelecomAppSomeObjectsPendingFirstDelivery()
        {
        }

        #endregion 

        #region Model Received Handlers

        /// <summary>
        /// Shows the selected connector in the view. Any object that is not an IDbConnectorSetup,
        /// including null, throws rather than being skipped.
        /// </summary>
        private void ConnectorSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbConnectorSetup connectorSetup = dataModel as IDbConnectorSetup;
            if (connectorSetup == null) throw new System.ApplicationException("The received ConnectorSetup object is null.");

            // Only UPDATED and CLEARED states change the text. Any other state leaves the previous
            // connector text in place.
            if (connectorSetup.State == ObjectState.Editable || connectorSetup.State == ObjectState.Readonly)
            {
                // A new lookup is built on every delivery, covering both port positions.
                ValidListReferenceConnectors validListRef = new ValidListReferenceConnectors(Ralsanex.Protocol.Client.Connectors.PortPosition.Main, true);

                View.ConnectorText = validListRef.GetString(connectorSetup.ConnectorSelection.Value);
            }
        }

        /// <summary>
        /// Shows the selected interface rate, using the rate lookup created when the models were
        /// connected.
        /// </summary>
        private void InterfaceSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbInterfaceSetup interfaceSetup = dataModel as IDbInterfaceSetup;
            // Any object that is not an IDbInterfaceSetup, including null, throws, so a wrong
            // model id shows up at once instead of leaving the rate blank.
            if (interfaceSetup == null) throw new System.ApplicationException("The received InterfaceSetup object is null.");

            if (interfaceSetup.State == ObjectState.Editable || interfaceSetup.State == ObjectState.Readonly)
            {
                View.RateText = m_validListReferenceRates.GetString(interfaceSetup.InterfaceSelection.Value);
            }
        }

        #endregion 
    }
}
