/*
 * Drives the E2 layer selection button, which shows two standards, G826Ism and M2100Ism. When
 * models connect, it routes four statistics from the E2 model provider to four handlers: near end
 * and far end for each standard. Each handler only records whether its statistic is error free.
 * OnEndShipmentDelivery turns those four shared flags into the visibility of the two warning
 * icons. Setting the button's status to true asks the layout parameter to load the E2 performance
 * monitoring page.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using System;

  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Protocol.Application.ModelServices;
  using Ralsanex.Protocol.Application.FrameworkTypes;
  using Ralsanex.Protocol.Application.Core;
  using Ralsanex.Protocol.Instrument.DatabaseTypes;

  using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
  using Ralsanex.Protocol.Client.PerformanceMonitoring;
  using Ralsanex.Protocol.Client.PerformanceMonitoring.Properties;


  public class E2PerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
  {
    /// <summary>
    /// These flags start as false. A standard's warning icon is therefore shown at each delivery
    /// end until statistics for both its near end and far end have arrived and been judged error
    /// free. A flag keeps its last value between deliveries.
    /// </summary>
    private bool m_g826NearEndErrorFree;
    private bool m_g826FarEndErrorFree;
    private bool m_m2100NearEndErrorFree;
    private bool m_m2100FarEndErrorFree;


    private IEpmsLayerButtonView View
    {
      get;
      set;
    }

    private IE2PerformanceMonitoringModelProvider ModelProvider
    {
      get;
      set;
    }

    private IE2PerformanceMonitoringLayerButtonLayoutParam LayoutParam
    {
      get;
      set;
    }


    /// <summary>
    /// Only view, modelProvider and layoutParam are guarded against null before they are stored. No
    /// subscription happens here; the connect overrides do that.
    /// </summary>
    public E2PerformanceMonitoringLayerButtonPresenter( IEpmsLayerButtonView view, 
                                                    IE2PerformanceMonitoringModelProvider modelProvider,
                                                    IE2PerformanceMonitoringLayerButtonLayoutParam layoutParam,
                                                    IModelDistributionManagerFactory modelDistributionManager,
                                                    IViewItemPresenterFactory viewItemPresenterFactory )
      : base( view, modelDistributionManager, viewItemPresenterFactory )
    {
      Guard.ThrowIfParamNull( view, "view" );
      Guard.ThrowIfParamNull( modelProvider, "modelProvider" );
      Guard.ThrowIfParamNull( layoutParam, "layoutParam" );


      this.View = view;
      this.ModelProvider = modelProvider;
      this.LayoutParam = layoutParam;

    }


    protected override sealed void OnRegisterViewItemPresenter()
    {
    }

    protected override sealed void OnApplicationConnectModels()
    {

      // Each order sends one statistic ID to its own handler, so no handler needs to inspect the
      // id it receives. All four orders use OneTickDelayed.
      this.ModelDistributionOrder.Add( Distribution.Of( this.ModelProvider.E2EpmsG826IsmModelProvider.EpmsStatisticRxNearEndID ).To( OnEpmsStatisticRxG826NearEndReceivedHandler ).At( DeliveryRate.OneTickDelayed ) );
      this.ModelDistributionOrder.Add( Distribution.Of( this.ModelProvider.E2EpmsG826IsmModelProvider.EpmsStatisticRxFarEndID ).To( OnEpmsStatisticRxG826FarEndReceivedHandler ).At( DeliveryRate.OneTickDelayed ) );

      this.ModelDistributionOrder.Add( Distribution.Of( this.ModelProvider.E2EpmsM2100IsmModelProvider.EpmsStatisticRxNearEndID ).To( OnEpmsStatisticRxM2100NearEndReceivedHandler ).At( DeliveryRate.OneTickDelayed ) );
      this.ModelDistributionOrder.Add( Distribution.Of( this.ModelProvider.E2EpmsM2100IsmModelProvider.EpmsStatisticRxFarEndID ).To( OnEpmsStatisticRxM2100FarEndReceivedHandler ).At( DeliveryRate.OneTickDelayed ) );

      View.LayerNameViewItem.Text = this.ModelProvider.LayerAndMappingGlobalizationProcessor.E2Caption;
    }


    protected override sealed void OnApplicationDisconnectModels()
    {
    }

    protected override sealed void OnApplicationConnectView()
    {
      // Both icons start hidden when the view connects, and OnEndShipmentDelivery decides them
      // after that. Standard1 belongs to G826Ism and Standard2 to M2100Ism, matching the icon
      // logic below.
      this.View.Mode = EpmsLayerButtonMode.TwoStandardButton;
      this.View.WarningStandard1IconViewItem.Visible = false;
      this.View.WarningStandard2IconViewItem.Visible = false;
      this.View.Standard1ViewItem.Text = LanguageResources.G826ISM;
      this.View.Standard2ViewItem.Text = LanguageResources.M2100ISM;

      // This subscription is paired with the removal in OnApplicationDisconnectView. Without that
      // removal, the handler would stay attached to the button after the view disconnects.
      this.View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
    }

    protected override void OnApplicationDisconnectView()
    {
      this.View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
    }




    /// <summary>
    /// Either end not being error free is enough to warn. For example, if G826 near is true and
    /// G826 far is false, icon 1 becomes visible. If M2100 near and far are both true, icon 2 is
    /// hidden.
    /// </summary>
    protected override void OnEndShipmentDelivery()
    {
      if( m_g826NearEndErrorFree == false || m_g826FarEndErrorFree == false )
      {
        View.WarningStandard1IconViewItem.Visible = true;
      }
      else
      {
        View.WarningStandard1IconViewItem.Visible = false;
      }

      if( m_m2100NearEndErrorFree == false || m_m2100FarEndErrorFree == false )
      {
        View.WarningStandard2IconViewItem.Visible = true;
      }
      else
      {
        View.WarningStandard2IconViewItem.Visible = false;
      }
    }

    /// <summary>
    /// Only a change to status true loads the page; a change to false does nothing.
    /// </summary>
    private void LayerSelectionButtonViewItem_StatusChanged( Object sender, EventArgs e )
    {
      if (View.LayerSelectionButtonViewItem.Status == true)
      {
        this.LayoutParam.LoadE2PerformanceMonitoringPage();
      }
    }

    /// <summary>
    /// Null data, or data that is not an IDbEpmsStatisticRx, leaves the flag at its previous value
    /// rather than clearing it. The other three handlers follow the same rule for their own flags.
    /// </summary>
    void OnEpmsStatisticRxG826NearEndReceivedHandler( IModelID id, IDbObject data )
    {
      IDbEpmsStatisticRx epmsStat = data as IDbEpmsStatisticRx;
      
      if (epmsStat != null)
      {
        this.m_g826NearEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStat);

      }
    }

    void OnEpmsStatisticRxG826FarEndReceivedHandler( IModelID id, IDbObject data )
    {
      IDbEpmsStatisticRx epmsStat = data as IDbEpmsStatisticRx;

      if ( epmsStat != null)
      {
        this.m_g826FarEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStat);
      }
    }


    void OnEpmsStatisticRxM2100NearEndReceivedHandler( IModelID id, IDbObject data )
    {
      IDbEpmsStatisticRx epmsStat = data as IDbEpmsStatisticRx;
     
      if ( epmsStat != null)
      {

        this.m_m2100NearEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStat);
      }
    }

    void OnEpmsStatisticRxM2100FarEndReceivedHandler( IModelID id, IDbObject data )
    {
      IDbEpmsStatisticRx epmsStat = data as IDbEpmsStatisticRx;
      
      if ( epmsStat != null)
      {
        this.m_m2100FarEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStat);
      }
    }
  }
}
