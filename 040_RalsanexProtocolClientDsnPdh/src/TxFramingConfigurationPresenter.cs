/*
 * Shows and edits one transmit framing setting whose value type is chosen by the layout's Tx
 * DSN/PDH mapping. During view item registration it creates a single valid-list presenter for the
 * matching framing type, bound to the view's Framing control. When models are connected it
 * subscribes, at instant rate, to the matching Tx configuration model and writes the mapping's
 * display text to the view. Received models push their framing into that list presenter, and user
 * selections are written to the matching operation on the model provider.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Both overrides switch on the same mapping and must group its values identically, because each
  /// received handler uses the list presenter created by the same case.
  /// </summary>
  public class TxFramingConfigurationPresenter : DbModelApplicationViewPresenter
  {
    /// <summary>
    /// The single Framing control is shared by whichever list presenter gets created, and Mapping
    /// receives the display text at connect time.
    /// </summary>
    private readonly IFramingConfigurationControlView m_view;
    private readonly ITxFramingConfigurationModelProvider m_modelProvider;
    private readonly ITxFramingConfigurationLayoutParam m_layoutParam;

    /// <summary>
    /// Only one of these six fields is assigned per instance, picked by DsnPdhMappingTx; the rest
    /// stay null.
    /// </summary>
    private IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
    private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
    private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;
    private IDbDataValidListViewItemPresenter<E2Framing> m_e2FramingListPresenter;
    private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingListPresenter;
    private IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingListPresenter;

    public TxFramingConfigurationPresenter(
       IFramingConfigurationControlView view,
       ITxFramingConfigurationModelProvider modelProvider,
       ITxFramingConfigurationLayoutParam layoutParam,
       IModelDistributionManagerFactory modelDistributionManager,
       IViewItemPresenterFactory viewItemPresenterFactory
    )
      : base(view, modelDistributionManager, viewItemPresenterFactory)
    {
      // Only the three values this class stores are checked here; the two factories go straight to
      // the base constructor.
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(layoutParam, "layoutParam");

      m_view = view;
      m_modelProvider = modelProvider;
      m_layoutParam = layoutParam;
    }

    protected override void OnRegisterViewItemPresenter()
    {
      // Multiplexed mappings share a framing list, for example Ds3Ds1 and Ds3E1 use the Ds3 list,
      // while E4E3E2 uses the E2 list. A mapping value with no case registers no presenter.
      switch (m_layoutParam.DsnPdhMappingTx)
      {
        case DsnPdhMapping.Ds1:
          // The presenter combines the view control, the reference list of allowed Ds1 framings
          // and the callback that receives the user's selection.
          m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
              m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList, OnDs1FramingViewItemSelectionChanged
          );
          RegisterViewItemPresenter(m_ds1FramingListPresenter);
          break;

        case DsnPdhMapping.Ds3:
        case DsnPdhMapping.Ds3Ds1:
        case DsnPdhMapping.Ds3E1:
          m_ds3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
              m_view.Framing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList, OnDs3FramingViewItemSelectionChanged
          );
          RegisterViewItemPresenter(m_ds3FramingListPresenter);
          break;

        case DsnPdhMapping.E1:
        case DsnPdhMapping.E2E1:
        case DsnPdhMapping.E3E2E1:
        case DsnPdhMapping.E4E3E2E1:
          m_e1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
              m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList, OnE1FramingViewItemSelectionChanged
          );
          RegisterViewItemPresenter(m_e1FramingListPresenter);
          break;

        case DsnPdhMapping.E2:
        case DsnPdhMapping.E3E2:
        case DsnPdhMapping.E4E3E2:
          m_e2FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
              m_view.Framing, new ValidListReferenceDsnPdhE2Framing().ReferenceList, OnE2FramingViewItemSelectionChanged
          );
          RegisterViewItemPresenter(m_e2FramingListPresenter);
          break;

        case DsnPdhMapping.E3:
        case DsnPdhMapping.E4E3:
          m_e3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
              m_view.Framing, new ValidListReferenceDsnPdhE3Framing().ReferenceList, OnE3FramingViewItemSelectionChanged
          );
          RegisterViewItemPresenter(m_e3FramingListPresenter);
          break;

        case DsnPdhMapping.E4:
          m_e4FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
              m_view.Framing, new ValidListReferenceDsnPdhE4Framing().ReferenceList, OnE4FramingViewItemSelectionChanged
          );
          RegisterViewItemPresenter(m_e4FramingListPresenter);
          break;
      }
    }

    /// <summary>
    /// Subscribes to exactly one Tx configuration model, using the same grouping as
    /// OnRegisterViewItemPresenter. For example, E4E3 subscribes to the E3 model so that
    /// OnE3FramingReceivedHandler can use the E3 list presenter.
    /// </summary>
    protected override sealed void OnApplicationConnectModels()
    {
      switch (m_layoutParam.DsnPdhMappingTx)
      {
        case DsnPdhMapping.Ds1:
          ModelDistributionOrder.Add(
            Distribution.Of(m_modelProvider.Ds1ConfigurationTxID).To(OnDs1FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.Ds3:
        case DsnPdhMapping.Ds3Ds1:
        case DsnPdhMapping.Ds3E1:
          ModelDistributionOrder.Add(
            Distribution.Of(m_modelProvider.Ds3ConfigurationTxID).To(OnDs3FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.E1:
        case DsnPdhMapping.E2E1:
        case DsnPdhMapping.E3E2E1:
        case DsnPdhMapping.E4E3E2E1:
          ModelDistributionOrder.Add(
            Distribution.Of(m_modelProvider.E1ConfigurationTxID).To(OnE1FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.E2:
        case DsnPdhMapping.E3E2:
        case DsnPdhMapping.E4E3E2:
          ModelDistributionOrder.Add(
            Distribution.Of(m_modelProvider.E2ConfigurationTxID).To(OnE2FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.E3:
        case DsnPdhMapping.E4E3:
          ModelDistributionOrder.Add(
            Distribution.Of(m_modelProvider.E3ConfigurationTxID).To(OnE3FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
        case DsnPdhMapping.E4:
          ModelDistributionOrder.Add(
            Distribution.Of(m_modelProvider.E4ConfigurationTxID).To(OnE4FramingReceivedHandler).At(DeliveryRate.Instant));
          break;
      }

      // Builds the lookup that turns a mapping value into display text, localized through the
      // provider's globalization processor.
      var dsnPdhMapping = new ValidListReferenceDsnPdhMappings(false, true, m_modelProvider.LayerAndMappingGlobalizationProcessor);

      // The mapping is fixed by the layout parameter, so this text is set once here and not
      // refreshed by model updates.
      m_view.Mapping = dsnPdhMapping.GetString(m_layoutParam.DsnPdhMappingTx);
    }

    /// <summary>
    /// The cast uses 'as', so a null model or one of another type both end in the
    /// ApplicationException. The same pattern repeats in each handler below.
    /// </summary>
    private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var model = dataModel as IDbDs1ConfigurationTx;
      Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationTx"));

      // Requires that registration ran with a Ds1 mapping; otherwise the presenter field is still
      // null when this runs.
      m_ds1FramingListPresenter.SetDbData(model.Framing);
    }

    /// <summary>
    /// Reached for the Ds3, Ds3Ds1 and Ds3E1 mappings, which share the Ds3 subscription.
    /// </summary>
    private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var model = dataModel as IDbDs3ConfigurationTx;
      Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationTx"));

      m_ds3FramingListPresenter.SetDbData(model.Framing);
    }

    /// <summary>
    /// Reached for E1, E2E1, E3E2E1 and E4E3E2E1, all subscribed to the E1 configuration model.
    /// </summary>
    private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var model = dataModel as IDbE1ConfigurationTx;
      Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationTx"));

      m_e1FramingListPresenter.SetDbData(model.Framing);
    }

    /// <summary>
    /// Reached for E2, E3E2 and E4E3E2, all subscribed to the E2 configuration model.
    /// </summary>
    private void OnE2FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var model = dataModel as IDbE2ConfigurationTx;
      Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbE2ConfigurationTx"));

      m_e2FramingListPresenter.SetDbData(model.Framing);
    }

    /// <summary>
    /// Reached for E3 and E4E3, which share the E3 configuration model.
    /// </summary>
    private void OnE3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var model = dataModel as IDbE3ConfigurationTx;
      Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationTx"));

      m_e3FramingListPresenter.SetDbData(model.Framing);
    }

    /// <summary>
    /// Reached only for the plain E4 mapping.
    /// </summary>
    private void OnE4FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      var model = dataModel as IDbE4ConfigurationTx;
      Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbE4ConfigurationTx"));

      m_e4FramingListPresenter.SetDbData(model.Framing);
    }

    /// <summary>
    /// Invoked by the E1 list presenter when the user picks a value. It only assigns Framing on the
    /// provider's operation object, and any later use of that value happens beyond this class.
    /// </summary>
    private void OnE1FramingViewItemSelectionChanged(E1Framing args)
    {
      m_modelProvider.E1ConfigurationTxOperation.Framing = args;
    }

    /// <summary>
    /// Invoked by the E2 list presenter on a user selection. It writes the chosen framing to the E2
    /// operation.
    /// </summary>
    private void OnE2FramingViewItemSelectionChanged(E2Framing args)
    {
      m_modelProvider.E2ConfigurationTxOperation.Framing = args;
    }

    /// <summary>
    /// Invoked by the E3 list presenter on a user selection. It writes the chosen framing to the E3
    /// operation.
    /// </summary>
    private void OnE3FramingViewItemSelectionChanged(E3Framing args)
    {
      m_modelProvider.E3ConfigurationTxOperation.Framing = args;
    }

    /// <summary>
    /// Invoked by the E4 list presenter on a user selection. It writes the chosen framing to the E4
    /// operation.
    /// </summary>
    private void OnE4FramingViewItemSelectionChanged(E4Framing args)
    {
      m_modelProvider.E4ConfigurationTxOperation.Framing = args;
    }

    /// <summary>
    /// Invoked by the Ds1 list presenter on a user selection. It writes the chosen framing to the
    /// Ds1 operation.
    /// </summary>
    private void OnDs1FramingViewItemSelectionChanged(Ds1Framing args)
    {
      m_modelProvider.Ds1ConfigurationTxOperation.Framing = args;
    }

    /// <summary>
    /// Invoked by the Ds3 list presenter on a user selection, shared by the Ds3, Ds3Ds1 and Ds3E1
    /// mappings.
    /// </summary>
    private void OnDs3FramingViewItemSelectionChanged(Ds3Framing args)
    {
      m_modelProvider.Ds3ConfigurationTxOperation.Framing = args;
    }
  }
}
