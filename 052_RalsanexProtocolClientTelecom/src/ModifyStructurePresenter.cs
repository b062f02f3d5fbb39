using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
  /// <summary>
  /// Presenter for ModifyStructure, sets the header in the ModifyStructure panel depending on the topology and the transmission direction.
  /// Also, the header is set to empty if two or more choices are available, e.g. for ECU test both Tx and Rx can be performed independently.
  /// </summary>
  internal class ModifyStructurePresenter : DbModelApplicationViewPresenter
  {
    //#region Support members              *******************

    private readonly IStructureCandidateModelProvider m_modelProvider;
    private readonly IModifyStructureView             m_view;

    //#endregion             **************************************

    //#region Presenters

    private IDbDataValidListViewItemPresenter<InterfaceType>                      m_rateListPresenter;
    private IDbDataValidListViewItemPresenter<ConnectorType>                      m_connectorListPresenter;

    //#endregion 

    //#region State 

    private IDbConnectorInterfaceInterconnect m_connectorInterfaceCorrelator;
    private IDbConnectorSetup                 m_connectorSetup;
    private IDbInterfaceSetup                 m_interfaceSetup;
    private bool                              m_shouldSetRatesDbData;
    private InterfaceType                     m_currentInterface;

    //#endregion

    //#region References ***********************************

    private readonly ValidListReferenceRates  m_validListReferenceRates;

    //#endregion

    //*********************|  CONCRETE  MEMBERS |******************

    /// <summary>
    /// StructureCandidate constructor. In the actual implementation, the protected parameters passed to the view and modelprovider must be casted to respective concrete types.
    /// </summary>
    /// <param name="view">IModifyStructureView instance</param>
    /// <param name="modelProvider">IStructureCandidateModelProvider instance</param>
    /// <param name="modelDistributionManager">IModelDistributionManagerFactory instance</param>
    /// <param name="viewItemPresenterFactory">IViewItemPresenterFactory instance</param>
    protected ModifyStructurePresenter( IModifyStructureView             view,
                                        IStructureCandidateModelProvider modelProvider,
                                        IModelDistributionManagerFactory modelDistributionManager,
                                        IViewItemPresenterFactory        viewItemPresenterFactory
               ) : base(view, modelDistributionManager, viewItemPresenterFactory)
    {
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");

      m_view                     = view;
      m_modelProvider            = modelProvider ;
      m_validListReferenceRates  = new ValidListReferenceRates();
      m_shouldSetRatesDbData     = true;
    }

    /// <summary>
    /// Sets the Header depending on topology and transmission direction
    /// </summary>
    /// <param name="topology">Topology of the test</param>
    private void SetHeader(Instrument.FrameworkTypes.TestSetup.Topology topology)
    {

      // Topology and direction together pick the header. The first rule that matches wins, so the
      // order of these checks matters.
      if (topology == Instrument.FrameworkTypes.TestSetup.Topology.SinglePort || topology == Instrument.FrameworkTypes.TestSetup.Topology.DualPort)
      {
        if (this.TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
        {
          m_view.Header = Client.Telecom.Properties.LanguageResources.TransmissionDirection_Both;
          return;
        }
      }

      // OneWay and FarEnd with Rx get an empty header. That is the case the class summary
      // describes, where Tx and Rx can be set independently.
      if (topology == Instrument.FrameworkTypes.TestSetup.Topology.SinglePort || topology == Instrument.FrameworkTypes.TestSetup.Topology.DualPort)
      {
        if (this.TransmissionDirection == TransmissionDirection.Rx)
        {
          m_view.Header = string.Empty; 
          return;
        }
      }

      if ((topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple) &&
          (this.TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx))
      {
        m_view.Header = Client.Telecom.Properties.LanguageResources.TransmissionDirection_Tx;
        return;
      }

      if ((topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple) &&
          (this.TransmissionDirection == TransmissionDirection.Rx))
      {
        m_view.Header = Client.Telecom.Properties.LanguageResources.TransmissionDirection_Rx;
        return;
      }

      if (topology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough || topology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough)
      {
        if (this.TransmissionDirection == TransmissionDirection.Rx)
        {
          m_view.Header = Client.Telecom.Properties.LanguageResources.TransmissionDirection_Rx;
          return;
        }
      }

      // NearEnd and NearEndLoopBack with any direction other than Rx get an empty header. Rx was
      // already handled just above.
      if (topology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough || topology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough)
      {
        if (this.TransmissionDirection != TransmissionDirection.Rx)
        {
          m_view.Header = string.Empty;
          return;
        }
      }

      // Lineloop with Rx shows a combined header: Tx1/Rx1 followed by Rx2.
      if (topology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx && this.TransmissionDirection == TransmissionDirection.Rx)
      {
        m_view.Header = (Client.Telecom.Properties.LanguageResources.TransmissionDirection_Tx + "1/" + 
                         Client.Telecom.Properties.LanguageResources.TransmissionDirection_Rx + "1, " + 
                         Client.Telecom.Properties.LanguageResources.TransmissionDirection_Rx + "2"); 
        return;
      }

      // Lineloop with Tx ends here with an empty header. Lineloop with BothWay matches no rule and
      // leaves the header as it was.
      if (topology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx && this.TransmissionDirection != Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
      {
        m_view.Header = string.Empty; 
      }

    }

    //*********************|   RuntimeHost  CALLBACKS   |*************************************

    protected sealed override void OnBeginShipmentDelivery()
    {
    }

    protected sealed override void OnAllObjectsDeliveredOnce()
    {
    }

    protected sealed override void OnSomeObjectsPendingFirstDelivery()
    {
    }

    protected sealed override void OnRegisterViewItemPresenter()
    {


      // The rate presenter is created with only its reference list. Its real data arrives later in
      // OnEndShipmentDelivery, after all three models are delivered.
      m_rateListPresenter      = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<InterfaceType>(m_view.Rate, m_validListReferenceRates.ReferenceList, new PresenterOpHandler<InterfaceType>(OnRateViewItemSelectionChanged));
      // The connector presenter's data is set only by PopulateConnectors, once a rate is known.
      m_connectorListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ConnectorType>(m_view.Connector, (new ValidListReferenceConnectors(PortPosition.Main, true)).ReferenceList, new PresenterOpHandler<ConnectorType>(OnConnectorViewItemSelectionChanged));



      RegisterViewItemPresenter(m_rateListPresenter);
      RegisterViewItemPresenter(m_connectorListPresenter);

      // Derived classes register their own presenters after the rate and connector presenters.
      OnModifyStructureRegisterViewItemPresenter();
    }

    protected sealed override void OnApplicationConnectView()
    {
      // The header is set before the enabled state, and both read the same Topology and
      // TransmissionDirection.
      SetHeader(Topology);

      // The panel is disabled in these cases: OneWay unless BothWay, NearEnd and NearEndLoopBack
      // unless Rx, and Lineloop unless Rx.
      if ( (Topology == Instrument.FrameworkTypes.TestSetup.Topology.SinglePort && TransmissionDirection != Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx) ||
           (Topology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough && TransmissionDirection != TransmissionDirection.Rx)    ||
           (Topology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough && TransmissionDirection != TransmissionDirection.Rx) ||
           (Topology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx && TransmissionDirection != TransmissionDirection.Rx)
         )
      {
        m_view.Enabled = false;
      }
      else
      {
        m_view.Enabled = true;
      }

      OnModifyStructureApplicationConnectView();
    }

    protected sealed override void OnApplicationDisconnectView()
    {
      // The presenters are dropped when the view disconnects. Any later shipment callback that
      // reaches SetDbData will then hit a null presenter.
      m_rateListPresenter      = null;
      m_connectorListPresenter = null;

      OnModifyStructureApplicationDisconnectView();
    }

    protected sealed override void OnApplicationConnectModels()
    {
      // Models are subscribed only in these combinations. The BothWay clause repeats its direction
      // test, so it is true for BothWay with any topology except NearEnd and NearEndLoopBack.
      // Outside these combinations no model arrives, and OnEndShipmentDelivery does nothing.
      if (
          (TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx && Topology != Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough &&
           TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx && Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) ||
          // Rx only
          (TransmissionDirection == TransmissionDirection.Rx && Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple) ||
          // NearEnd Rx only
          (TransmissionDirection == TransmissionDirection.Rx && Topology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough)    ||
          // LineLoop Tx1-Rx1/Rx2 only
          (TransmissionDirection == TransmissionDirection.Rx && Topology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
         )
      {
        ModelDistributionOrder.Add(Distribution.Of(ConnectorId).To(OnConnectorReceivedHandler).At(DeliveryRate.Instant));
        ModelDistributionOrder.Add(Distribution.Of(InterfaceId).To(OnInterfaceReceivedHandler).At(DeliveryRate.Instant));
        ModelDistributionOrder.Add(Distribution.Of(ConnectorInterfaceCorrelatorId).To(OnConnectorInterfaceCorrelatorReceivedHandler).At(DeliveryRate.Instant));

        // The processor is handed over before delivery, so the rate names can be localized when
        // the list is shown.
        m_validListReferenceRates.InterfaceNameGlobalizationProcessor = m_modelProvider.InterfaceNameGlobalizationProcessor;

        OnModifyStructureApplicationConnectModels();
      }
    }

    protected sealed override void OnEndShipmentDelivery()
    {
      // Work happens only once all three models are present and at least one of them changed since
      // the last time. Handlers can fire in any order within a shipment.
      if (m_interfaceSetup                != null &&
          m_connectorSetup                != null &&
          m_connectorInterfaceCorrelator  != null &&
          m_shouldSetRatesDbData) 
      {
        var dataList2Adapter = GetCorrelatedInterfaceList(m_connectorSetup, m_connectorInterfaceCorrelator);
        var adapter          = new DbDataValidListCorrelatorDecorator<InterfaceType>(m_interfaceSetup.InterfaceSelection, dataList2Adapter); 
        // The rate list is limited to interfaces reachable from some available connector.
        m_rateListPresenter.SetDbData(adapter);

        // Connectors are filled for the current rate before the flag is cleared, so the first
        // display shows consistent lists.
        PopulateConnectors(m_interfaceSetup.InterfaceSelection.Value);

        // This keeps the rate to be used when only the connector changes. Later rate changes
        // update it too.
        m_currentInterface = m_interfaceSetup.InterfaceSelection.Value;
        m_shouldSetRatesDbData = false;

      }
    }

    private void OnInterfaceReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var iDbInterfaceSetup = dataModel as IDbInterfaceSetup;
      // A model of the wrong type throws here. The null check below only matters if the guard does
      // not throw.
      Guard.ThrowIfTrue(iDbInterfaceSetup == null, new System.ApplicationException("Interface setup is null"));

        if (iDbInterfaceSetup != null)
        {
          m_interfaceSetup       = iDbInterfaceSetup;
          m_shouldSetRatesDbData = true;
        }
    }

    private void OnConnectorReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var iDbConnectorSetup = dataModel as IDbConnectorSetup;
      Guard.ThrowIfTrue(iDbConnectorSetup == null, new System.ApplicationException("Connector setup is null"));

        if (iDbConnectorSetup != null)
        {
          m_connectorSetup = iDbConnectorSetup;
          m_shouldSetRatesDbData = true;
        }
    }

    private void OnConnectorInterfaceCorrelatorReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var iDbConnectorInterfaceInterconnect = dataModel as IDbConnectorInterfaceInterconnect;
      Guard.ThrowIfTrue(iDbConnectorInterfaceInterconnect == null, new System.ApplicationException("Connector setup is null"));

        if (iDbConnectorInterfaceInterconnect != null)
        {
          // A correlator in any state other than Readonly or Editable is ignored. The previous
          // one, or null, is kept, and no refresh is triggered.
          var validObjects = new [] { ObjectState.Readonly, ObjectState.Editable };

            if (validObjects.Contains(iDbConnectorInterfaceInterconnect.State))
            {
              m_connectorInterfaceCorrelator = iDbConnectorInterfaceInterconnect;
              m_shouldSetRatesDbData = true;
            }
        }
    }

    //***********************|  Viewitem presenter callback  |*********************************

    private void OnRateViewItemSelectionChanged(InterfaceType args)  
    {
      // Changing the rate can change which connector is valid, so the chosen connector is pushed
      // along with the rate.
      var connectorItem = PopulateConnectors(args);
      m_currentInterface = args;
      OnRateConnectorViewItemSelectionChanged(args, connectorItem);
    }

    private void OnConnectorViewItemSelectionChanged(ConnectorType args)
    {
      OnRateConnectorViewItemSelectionChanged(m_currentInterface, args);
    }
    
    private void OnRateConnectorViewItemSelectionChanged(InterfaceType interfaceType, ConnectorType connectorType)
    {
      // Connector and interface are always written together, so the two model selections stay
      // paired.
      ConnectorOperation.ConnectorSelection = connectorType;
      InterfaceOperation.InterfaceSelection = interfaceType;
    }

    private ConnectorType PopulateConnectors(InterfaceType interfaceType)
    {
      if (m_connectorInterfaceCorrelator != null && m_connectorSetup != null)
      {
        // The indexer assumes the interface has an entry. The list is expected to have at least
        // one item, because connectors[0] is used as a fallback.
        var                          connectors = m_connectorInterfaceCorrelator.ConnnectorsForInterface[interfaceType];
        // The current connector is kept if it fits the new rate. Otherwise the first compatible
        // connector is used. Example: [A, B] with current B keeps B, and with current C it picks
        // A.
        var                          newCurrentObject = connectors.Contains(m_connectorSetup.ConnectorSelection.Value) ? m_connectorSetup.ConnectorSelection.Value : connectors[0];
        // A single compatible connector is shown as Readonly, because there is no choice to make.
        var                          state = connectors.Count == 1 ? DataState.Readonly : DataState.Editable;
        var                          dataList2Temp = CopyConnectorSelection(connectors, state, newCurrentObject);
        TrySetConnectorListDbData(newCurrentObject, dataList2Temp, connectors);
        return                       newCurrentObject;
      }
      // With no correlator or connector setup yet, None is returned and the connector list is not
      // touched.
      return ConnectorType.None;
    }

    //***********************|  Support members  |*********************************************

    private static ReadOnlyCollection<InterfaceType> GetCorrelatedInterfaceList(IDbConnectorSetup connectorSetup, IDbConnectorInterfaceInterconnect connectorInterfaceCorrelator)  
    {
      var interfaceList = new List<InterfaceType>();    

      // Interfaces are gathered from every available connector without duplicates, in first-seen
      // order. Example: A gives {X, Y} and B gives {Y, Z}, so the result is [X, Y, Z].
      foreach (var connector in connectorSetup.ConnectorSelection.AvailableList)
      {
        var interfacesForConnector = connectorInterfaceCorrelator.InterfacesForConnector[connector]; 
        foreach (var interf in interfacesForConnector)
        {
          if (!interfaceList.Contains(interf)) interfaceList.Add(interf);
        }
      }

      return interfaceList.AsReadOnly();
    }

    private static DbDataValidList<ConnectorType> CopyConnectorSelection(IEnumerable<ConnectorType> availableConnectors, DataState state, ConnectorType connectorType)
    {
      // The list is copied into a new DbDataValidList, so setting State and Value does not change
      // the correlator's list.
      var                                  returnObject = new DbDataValidList<ConnectorType>(new List<ConnectorType>(availableConnectors));
      returnObject.State                   = state;
      returnObject.Value                   = connectorType;
      return                               returnObject;
    }

    private bool TrySetConnectorListDbData(ConnectorType currentConnectorType, IDbDataValidList<ConnectorType> currentConnectorTypeList, IList<ConnectorType> availableConnectors)
    {
      // This reads m_interfaceSetup, so it is only reached after the interface model has arrived.
      if (m_interfaceSetup.InterfaceSelection.Value != InterfaceType.None && 
          currentConnectorType              != ConnectorType.None     &&
          m_connectorInterfaceCorrelator    != null)
      {
        var dbData = new DbDataValidListCorrelatorDecorator<ConnectorType>(currentConnectorTypeList, availableConnectors);
        m_connectorListPresenter.SetDbData(dbData);
        return true;
      }
      else if (currentConnectorType != ConnectorType.None)
      {
        // When the interface is still Undefined, the decorator gets the extra true flag. The
        // return value then reports false, even though data was set.
        var dbData = new DbDataValidListCorrelatorDecorator<ConnectorType>(currentConnectorTypeList, availableConnectors, true);
        m_connectorListPresenter.SetDbData(dbData);
        return false;
      }
      return false;
    }

    //***********************|  Protected members  |*******************************************

    /// <summary>
    /// Provides the the unique identity for the model as defined by the test case developer in their test_case_setup_to_mci.xml file.
    /// </summary>
    protected IModelID ConnectorId { get { return m_modelProvider.ConnectorId; } }

    /// <summary>
    /// Provides the the unique identity for the model as defined by the test case developer in their test_case_setup_to_mci.xml file.
    /// </summary>
    protected IModelID InterfaceId { get { return m_modelProvider.InterfaceId; } }
    /// <summary>
    /// Provides the the unique identity for the model as defined by the test case developer in their test_case_setup_to_mci.xml file.
    /// </summary>
    protected IModelID ConnectorInterfaceCorrelatorId { get { return m_modelProvider.ConnectorInterfaceCorrelatorId; } }

    /// <summary>
    /// Returns the readonly model control interface instance
    /// </summary>
    protected IDbConnectorSetupCtrl ConnectorOperation { get { return m_modelProvider.ConnectorOperation; } }

    /// <summary>
    /// Returns the readonly model control interface instance
    /// </summary>
    protected IDbInterfaceSetupCtrl InterfaceOperation { get { return m_modelProvider.InterfaceOperation; } }

    /// <summary>
    /// Returns the transmission direction
    /// </summary>
    protected TransmissionDirection TransmissionDirection { get { return m_modelProvider.TransmissionDirection; } }

    /// <summary>
    /// Returns the topology
    /// </summary>
    protected Instrument.FrameworkTypes.TestSetup.Topology Topology { get { return m_modelProvider.Topology; } }

    //*********************|  VIRTUAL  MEMBERS  |******************

    /// <summary>
    /// Called when OnRegisterViewItemPresenter() is called in that hierarchy.  All derived classes should override to 
    /// register their viewitem presenters. A base class should extend it's own viewitem presenter registration using this method. 
    /// </summary>
    protected virtual void OnModifyStructureRegisterViewItemPresenter()
    {
    }

    /// <summary>
    /// Called whenever our supertype calls its OnApplicationConnectView callback for its own imeplementation, 
    /// even if the derived class does not override OnApplicationConnectView.
    /// </summary>
    protected virtual void OnModifyStructureApplicationConnectView()
    {
    }

    /// <summary>
    /// Called whenever our supertype calls its OnApplicationDisconnectView callback for its own imeplementation,  
    /// even if the derived class does not override OnApplicationDisconnectView.
    /// </summary>
    protected virtual void OnModifyStructureApplicationDisconnectView()
    {
    }

    /// <summary>
    /// Called whenever our supertype calls its OnApplicationConnectModels callback for its own imeplementation,  
    /// even if the derived class does not override OnApplicationConnectModels.
    /// </summary>
    protected virtual void OnModifyStructureApplicationConnectModels()
    {
    }

  }
}
