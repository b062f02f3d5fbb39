using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Fills the single framing row from the receive configuration that matches the receive mapping;
  /// exactly one framing type is handled per instance.
  /// </summary>
  public class RxFramingConfigurationReportPresenter : DbModelApplicationViewPresenter
  {
    /// <summary>
    /// At most one of these is set, chosen by the receive mapping; the rest stay null.
    /// </summary>
    IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
    IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
    IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;
    IDbDataValidListViewItemPresenter<E2Framing> m_e2FramingListPresenter;
    IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingListPresenter;
    IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingListPresenter;

    private readonly IFramingConfigurationReportView m_view;
    private readonly IRxFramingConfigurationReportModelProvider m_modelProvider;
    private readonly IRxFramingConfigurationLayoutParam m_layoutParam;

    public RxFramingConfigurationReportPresenter(IFramingConfigurationReportView view,
                                                 IRxFramingConfigurationReportModelProvider modelProvider,
                                                 IRxFramingConfigurationLayoutParam layoutParam,
                                                 IModelDistributionManagerFactory modelDistributionManager,
                                                 IViewItemPresenterFactory viewItemPresenterFactory)
      : base(view, modelDistributionManager, viewItemPresenterFactory)
    {
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(layoutParam, "layoutParam");

      m_view = view;
      m_modelProvider = modelProvider;
      m_layoutParam = layoutParam;
    }

    protected override void OnRegisterViewItemPresenter()
    {
      // This switch must list the same mappings as the one in OnApplicationConnectModels: a
      // handler reached without its presenter here would dereference a null field.
      switch (m_layoutParam.DsnPdhMappingRx)
      {
        // A mapping not listed in this switch registers no presenter, so the framing row is left
        // unfilled.
        case DsnPdhMapping.S1_8:
          m_ds1FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
          RegisterViewItemPresenter(m_ds1FramingListPresenter);
          break;
        // Every case binds the same view item, m_view.Framing, and the list of allowed values
        // comes from the framing type of that mapping.
        case DsnPdhMapping.S3_2:
        case DsnPdhMapping.S3_5:
        case DsnPdhMapping.S3_8:
          m_ds3FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
          RegisterViewItemPresenter(m_ds3FramingListPresenter);
          break;
        case DsnPdhMapping.S2_4:
        case DsnPdhMapping.S2_5:
        case DsnPdhMapping.S2_6:
        case DsnPdhMapping.S2_7:
          m_e1FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhE1Framing().ReferenceList);
          RegisterViewItemPresenter(m_e1FramingListPresenter);
          break;
        case DsnPdhMapping.S5_3:
        case DsnPdhMapping.S5_4:
        case DsnPdhMapping.S5_5:
          m_e2FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E2Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhE2Framing().ReferenceList);
          RegisterViewItemPresenter(m_e2FramingListPresenter);
          break;
        case DsnPdhMapping.S4_5:
        case DsnPdhMapping.S4_7:
          m_e3FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E3Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhE3Framing().ReferenceList);
          RegisterViewItemPresenter(m_e3FramingListPresenter);
          break;
        case DsnPdhMapping.S5_8:
          m_e4FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E4Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhE4Framing().ReferenceList);
          RegisterViewItemPresenter(m_e4FramingListPresenter);
          break;
      }
    }

    /// <summary>
    /// Subscribes to just the receive configuration model that belongs to the mapping, so only the
    /// handler whose presenter was created can run.
    /// </summary>
    protected sealed override void OnApplicationConnectModels()
    {
      // Reads the same layout value as OnRegisterViewItemPresenter; the two choices stay aligned
      // only while that value does not change between the calls.
      switch (m_layoutParam.DsnPdhMappingRx)
      {
        case DsnPdhMapping.S1_8:
          // Each distribution routes one configuration model ID to the handler that pulls its
          // Framing field.
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1FramingReceivedHandler).At(DeliveryRate.Local));
          break;
        case DsnPdhMapping.S3_2:
        case DsnPdhMapping.S3_5:
        case DsnPdhMapping.S3_8:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds3ConfigurationRxID).To(OnDs3FramingReceivedHandler).At(DeliveryRate.Local));
          break;
        case DsnPdhMapping.S2_4:
        case DsnPdhMapping.S2_5:
        case DsnPdhMapping.S2_6:
        case DsnPdhMapping.S2_7:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1FramingReceivedHandler).At(DeliveryRate.Local));
          break;
        case DsnPdhMapping.S5_3:
        case DsnPdhMapping.S5_4:
        case DsnPdhMapping.S5_5:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E2ConfigurationRxID).To(OnE2FramingReceivedHandler).At(DeliveryRate.Local));
          break;
        case DsnPdhMapping.S4_5:
        case DsnPdhMapping.S4_7:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E3ConfigurationRxID).To(OnE3FramingReceivedHandler).At(DeliveryRate.Local));
          break;
        case DsnPdhMapping.S5_8:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E4ConfigurationRxID).To(OnE4FramingReceivedHandler).At(DeliveryRate.Local));
          break;
      }
    }

    private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      // The model for this ID must implement the DS1 receive interface; any other type throws
      // instead of showing a wrong value.
      var ds1ConfigurationRx = dataModel as IDbDs1ConfigurationRx;
      Guard.ThrowIfTrue(ds1ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

      // The field is non-null here only when the mapping is S1_8, the one case that subscribes
      // this handler.
      m_ds1FramingListPresenter.SetDbData(ds1ConfigurationRx.Framing);
    }

    private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var ds3ConfigurationRx = dataModel as IDbDs3ConfigurationRx;
      Guard.ThrowIfTrue(ds3ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

      m_ds3FramingListPresenter.SetDbData(ds3ConfigurationRx.Framing);
    }

    private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var e1ConfigurationRx = dataModel as IDbE1ConfigurationRx;
      Guard.ThrowIfTrue(e1ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

      m_e1FramingListPresenter.SetDbData(e1ConfigurationRx.Framing);
    }

    private void OnE2FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var e2ConfigurationRx = dataModel as IDbE2ConfigurationRx;
      Guard.ThrowIfTrue(e2ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE2ConfigurationRx"));

      m_e2FramingListPresenter.SetDbData(e2ConfigurationRx.Framing);
    }

    private void OnE3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var e3ConfigurationRx = dataModel as IDbE3ConfigurationRx;
      Guard.ThrowIfTrue(e3ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

      m_e3FramingListPresenter.SetDbData(e3ConfigurationRx.Framing);
    }

    private void OnE4FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var e4ConfigurationRx = dataModel as IDbE4ConfigurationRx;
      Guard.ThrowIfTrue(e4ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE4ConfigurationRx"));

      m_e4FramingListPresenter.SetDbData(e4ConfigurationRx.Framing);
    }
  }
}
