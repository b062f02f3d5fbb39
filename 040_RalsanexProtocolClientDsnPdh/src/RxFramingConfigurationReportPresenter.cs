/*
 * Shows the receive-side framing setting in a report for one of six signal levels, chosen from the
 * layout's Rx mapping. OnRegisterViewItemPresenter creates a list presenter of that level's
 * framing type. It binds it to the view's Framing item with that level's reference list.
 * OnApplicationConnectModels subscribes that level's configuration model to the matching handler,
 * which casts the arriving model and pushes its Framing value into the presenter. Both switches
 * read the same mapping and must pick the same level, since each handler uses the presenter field
 * that only registration assigns.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public class RxFramingConfigurationReportPresenter : DbModelApplicationViewPresenter
  {
    /// <summary>
    /// Only the field matching the Rx mapping is assigned; the others stay null for the presenter's
    /// lifetime.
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
      // These three are checked here because this class keeps them; the last two arguments go only
      // to the base constructor.
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(layoutParam, "layoutParam");

      m_view = view;
      m_modelProvider = modelProvider;
      m_layoutParam = layoutParam;
    }

    protected override void OnRegisterViewItemPresenter()
    {
      // Combined mappings resolve to one level: Ds3Ds1 and Ds3E1 use Ds3, E2E1, E3E2E1 and
      // E4E3E2E1 use E1, E3E2 and E4E3E2 use E2, and E4E3 uses E3. A mapping value with no case
      // registers nothing, leaving the view's Framing item without a presenter.
      switch (m_layoutParam.DsnPdhMappingRx)
      {
        case DsnPdhMapping.Ds1:
          // The reference list gives the values this list presenter works with for the framing
          // type; a new reference object is created only to read it.
          m_ds1FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
          RegisterViewItemPresenter(m_ds1FramingListPresenter);
          break;
        case DsnPdhMapping.Ds3:
        case DsnPdhMapping.Ds3Ds1:
        case DsnPdhMapping.Ds3E1:
          m_ds3FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
          RegisterViewItemPresenter(m_ds3FramingListPresenter);
          break;
        case DsnPdhMapping.E1:
        case DsnPdhMapping.E2E1:
        case DsnPdhMapping.E3E2E1:
        case DsnPdhMapping.E4E3E2E1:
          m_e1FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhE1Framing().ReferenceList);
          RegisterViewItemPresenter(m_e1FramingListPresenter);
          break;
        case DsnPdhMapping.E2:
        case DsnPdhMapping.E3E2:
        case DsnPdhMapping.E4E3E2:
          m_e2FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E2Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhE2Framing().ReferenceList);
          RegisterViewItemPresenter(m_e2FramingListPresenter);
          break;
        case DsnPdhMapping.E3:
        case DsnPdhMapping.E4E3:
          m_e3FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E3Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhE3Framing().ReferenceList);
          RegisterViewItemPresenter(m_e3FramingListPresenter);
          break;
        case DsnPdhMapping.E4:
          m_e4FramingListPresenter =
            ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E4Framing>(m_view.Framing,
                                                                                        new ValidListReferenceDsnPdhE4Framing().ReferenceList);
          RegisterViewItemPresenter(m_e4FramingListPresenter);
          break;
      }
    }

    protected sealed override void OnApplicationConnectModels()
    {
      // Must mirror the groups above. For E4E3E2, the E2 configuration is subscribed here, and
      // OnE2FramingReceivedHandler writes to m_e2FramingListPresenter, which only the E2 branch
      // above creates. A mapping with no case subscribes to nothing.
      switch (m_layoutParam.DsnPdhMappingRx)
      {
        case DsnPdhMapping.Ds1:
          // One distribution per presenter, keyed by the provider's model ID for the chosen level.
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.Ds3:
        case DsnPdhMapping.Ds3Ds1:
        case DsnPdhMapping.Ds3E1:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds3ConfigurationRxID).To(OnDs3FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.E1:
        case DsnPdhMapping.E2E1:
        case DsnPdhMapping.E3E2E1:
        case DsnPdhMapping.E4E3E2E1:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.E2:
        case DsnPdhMapping.E3E2:
        case DsnPdhMapping.E4E3E2:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E2ConfigurationRxID).To(OnE2FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.E3:
        case DsnPdhMapping.E4E3:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E3ConfigurationRxID).To(OnE3FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.E4:
          ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E4ConfigurationRxID).To(OnE4FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
      }
    }

    /// <summary>
    /// modelId is ignored because the single subscription already fixes which model arrives. A null
    /// or wrongly typed dataModel makes the as-cast give null, and the guard throws the
    /// ApplicationException.
    /// </summary>
    private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var ds1ConfigurationRx = dataModel as IDbDs1ConfigurationRx;
      Guard.ThrowIfTrue(ds1ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

      // Only Framing is taken from the configuration; its other settings are not shown by this
      // section.
      m_ds1FramingListPresenter.SetDbData(ds1ConfigurationRx.Framing);
    }

    /// <summary>
    /// Same steps as the Ds1 handler; reached for the Ds3, Ds3Ds1 and Ds3E1 mappings.
    /// </summary>
    private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var ds3ConfigurationRx = dataModel as IDbDs3ConfigurationRx;
      Guard.ThrowIfTrue(ds3ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

      m_ds3FramingListPresenter.SetDbData(ds3ConfigurationRx.Framing);
    }

    /// <summary>
    /// Same steps; reached for the E1, E2E1, E3E2E1 and E4E3E2E1 mappings.
    /// </summary>
    private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var e1ConfigurationRx = dataModel as IDbE1ConfigurationRx;
      Guard.ThrowIfTrue(e1ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

      m_e1FramingListPresenter.SetDbData(e1ConfigurationRx.Framing);
    }

    /// <summary>
    /// Same steps; reached for the E2, E3E2 and E4E3E2 mappings.
    /// </summary>
    private void OnE2FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var e2ConfigurationRx = dataModel as IDbE2ConfigurationRx;
      Guard.ThrowIfTrue(e2ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE2ConfigurationRx"));

      m_e2FramingListPresenter.SetDbData(e2ConfigurationRx.Framing);
    }

    /// <summary>
    /// Same steps; reached for the E3 and E4E3 mappings.
    /// </summary>
    private void OnE3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var e3ConfigurationRx = dataModel as IDbE3ConfigurationRx;
      Guard.ThrowIfTrue(e3ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

      m_e3FramingListPresenter.SetDbData(e3ConfigurationRx.Framing);
    }

    /// <summary>
    /// Same steps; reached only for the E4 mapping.
    /// </summary>
    private void OnE4FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var e4ConfigurationRx = dataModel as IDbE4ConfigurationRx;
      Guard.ThrowIfTrue(e4ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE4ConfigurationRx"));

      m_e4FramingListPresenter.SetDbData(e4ConfigurationRx.Framing);
    }
  }
}
