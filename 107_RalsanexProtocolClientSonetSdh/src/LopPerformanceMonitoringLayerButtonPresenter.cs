/*
 * Drives the low-order path layer button in the performance monitoring view. It subscribes to five
 * models: near-end and far-end EPMS receive statistics for G828Ism and for M2101Ism, plus the
 * SONET/SDH receive setup. Each statistic handler only records whether its latest data is error
 * free. When a shipment delivery ends, the warning icon for each standard is shown if either of
 * its two ends reports errors. The button label first shows VT or TU and is replaced by the LO
 * type and timeslot when setup data arrives. Pressing the button asks the layout parameter to load
 * the detailed page.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using IDbEpmsStatisticRx = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx;
using ProtocolUtil = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ProtocolUtil;

namespace Ralsanex.Protocol.Client.SonetSdh
{
  public class LopPerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
  {
    private IEpmsLayerButtonView View
    {
      get;
      set;
    }

    private ILopPerformanceMonitoringModelProvider ModelProvider
    {
      get;
      set;
    }

    private ILopPerformanceMonitoringLayerButtonLayoutParam LayoutParam
    {
      get;
      set;
    }

    //------------------------------------------------------------------------//
    //------------------------------------------------------------------------//
    //------------------------------------------------------------------------//

    #region initializa / shutdown
    // constructor
    public LopPerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view,
                                                        ILopPerformanceMonitoringModelProvider modelProvider,
                                                        ILopPerformanceMonitoringLayerButtonLayoutParam layoutParam,
                                                        IModelDistributionManagerFactory modelDistributionManager,
                                                        IViewItemPresenterFactory viewItemPresenterFactory)

      : base(view, modelDistributionManager, viewItemPresenterFactory)
    {
      // Null arguments are rejected here, before they are stored, because the view, the provider
      // and the layout parameter are all dereferenced later without further checks.
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(layoutParam, "layoutParam");
      
      View = view;
      ModelProvider = modelProvider;
      LayoutParam = layoutParam;
    }
    #endregion
    //------------------------------------------------------------------------//
    //------------------------------------------------------------------------//
    //------------------------------------------------------------------------//

    #region overrided interface
    protected sealed override void OnRegisterViewItemPresenter()
    { }

    /// <summary>
    /// Each order sends one model ID to its handler at DeliveryRate.Instant. The statistic handlers
    /// never touch the view; the icons are updated only in OnEndShipmentDelivery, after every flag
    /// in a delivery has been set.
    /// </summary>
    protected sealed override void OnApplicationConnectModels()
    {
      ModelDistributionOrder.Add(
        Distribution.Of(ModelProvider.LopEpmsG828IsmModelProvider.EpmsStatisticRxNearEndID).To(OnEpmsStatisticRxG828NearEndReceivedHandler).At(DeliveryRate.Instant));

      ModelDistributionOrder.Add(
        Distribution.Of(ModelProvider.LopEpmsG828IsmModelProvider.EpmsStatisticRxFarEndID).To(OnEpmsStatisticRxG828FarEndReceivedHandler).At(DeliveryRate.Instant));

      ModelDistributionOrder.Add(
        Distribution.Of(ModelProvider.LopEpmsM2101IsmModelProvider.EpmsStatisticRxNearEndID).To(OnEpmsStatisticRxM2101NearEndReceivedHandler).At(DeliveryRate.Instant));

      ModelDistributionOrder.Add(
        Distribution.Of(ModelProvider.LopEpmsM2101IsmModelProvider.EpmsStatisticRxFarEndID).To(OnEpmsStatisticRxM2101FarEndReceivedHandler).At(DeliveryRate.Instant));

      ModelDistributionOrder.Add(
          Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(OnSonetSdhSetupChanged).At(DeliveryRate.Instant));
    }


    protected sealed override void OnApplicationDisconnectModels()
    { }

    protected sealed override void OnApplicationConnectView()
    {
      // The initial label is VT in SONET mode and TU in any other mode. OnSonetSdhSetupChanged
      // replaces it once a setup model is delivered.
      View.LayerNameViewItem.Text = LayoutParam.SonetSdhModeRx == SonetSdhMode.Sonet ? LanguageResources.VT : LanguageResources.TU;
      View.Mode = EpmsLayerButtonMode.TwoStandardButton;

      // Both warning icons start hidden and are shown only after a delivery ends with at least one
      // error flag false.
      View.WarningStandard1IconViewItem.Visible = false;
      View.WarningStandard2IconViewItem.Visible = false;

      View.Standard1ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.G828ISM;
      View.Standard2ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.M2101ISM;

      // This subscription is paired with the unsubscription in OnApplicationDisconnectView.
      // Connecting again without disconnecting would attach the handler a second time, so the page
      // would load twice per click.
      View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
    }

    protected override void OnApplicationDisconnectView()
    {
      View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
    }

    protected override void OnEndShipmentDelivery()
    {
      #region G828
      // The icon shows if either end has errors. For example, near end error free and far end not
      // gives false || true, so the icon is visible. All four flags start as false, so an end with
      // no statistic delivered yet also counts as having errors.
      if (!m_g828NearEndErrorFree || !m_g828FarEndErrorFree)
      {
        View.WarningStandard1IconViewItem.Visible = true;
      }
      else
      {
        View.WarningStandard1IconViewItem.Visible = false;
      }
      #endregion

      #region M2101
      if (!m_m2101NearEndErrorFree || !m_m2101FarEndErrorFree)
      {
        View.WarningStandard2IconViewItem.Visible = true;
      }
      else
      {
        View.WarningStandard2IconViewItem.Visible = false;
      }
      #endregion
    }
    #endregion

    void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
    {
      // Only a change to Status true loads the page; a change back to false does nothing.
      if (View.LayerSelectionButtonViewItem.Status)
      {
        LayoutParam.LoadLopPerformanceMonitoringPage();
      }
    }

    void OnSonetSdhSetupChanged(IModelID modelID, IDbObject dataModel)
    {
      // A direct cast is used here, so any other type of dataModel throws. The statistic handlers
      // below instead use "as" and ignore other types.
      Instrument.TFSonetSdhTypes.IDbSonetSdhSetup sonetSdhSetup = (Instrument.TFSonetSdhTypes.IDbSonetSdhSetup)dataModel;

      // The label has the form "type [timeslot]". Spaces are stripped from the timeslot text only,
      // so a value such as "1 - 2" appears as "1-2".
      View.LayerNameViewItem.Text = string.Format
        (
        "{0} [{1}]",
        HoLoValueTranslator.GetLoType(sonetSdhSetup.Lo.Value),
        HoLoValueTranslator.GetLoPositionTimeslot(sonetSdhSetup.LoPosition.Value).Replace(" ", "")
        );
    }

    /// <summary>
    /// Holds the last IsPmErrorFree result for the G828Ism near end. OnEndShipmentDelivery reads
    /// it, together with the far-end flag, to decide the Standard1 warning icon.
    /// </summary>
    private bool m_g828NearEndErrorFree;
    private void OnEpmsStatisticRxG828NearEndReceivedHandler(IModelID id, IDbObject data)
    {
      IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

      // Data that is null or not an IDbEpmsStatisticRx leaves the flag at its previous value
      // instead of clearing it.
      if (epmsStatisticRx != null)
      {
        m_g828NearEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
      }
    }

    /// <summary>
    /// This is the far-end counterpart for G828Ism and is combined with the near-end flag for the
    /// same Standard1 icon.
    /// </summary>
    private bool m_g828FarEndErrorFree;
    private void OnEpmsStatisticRxG828FarEndReceivedHandler(IModelID id, IDbObject data)
    {
      IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

      if (epmsStatisticRx != null)
      {
        m_g828FarEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
      }
    }

    /// <summary>
    /// This is the near-end result for M2101Ism and drives the Standard2 icon together with the
    /// far-end flag below.
    /// </summary>
    private bool m_m2101NearEndErrorFree;
    private void OnEpmsStatisticRxM2101NearEndReceivedHandler(IModelID id, IDbObject data)
    {
      IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

      if (epmsStatisticRx != null)
      {
        m_m2101NearEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
      }
    }

    /// <summary>
    /// This is the far-end result for M2101Ism; the handler updates it the same way, keeping the
    /// old value on unusable data.
    /// </summary>
    private bool m_m2101FarEndErrorFree;
    private void OnEpmsStatisticRxM2101FarEndReceivedHandler(IModelID id, IDbObject data)
    {
      IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

      if (epmsStatisticRx != null)
      {
        m_m2101FarEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
      }
    }
  }
}
