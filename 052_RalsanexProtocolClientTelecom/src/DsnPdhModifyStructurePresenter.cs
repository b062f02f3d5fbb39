/*
 * Presents the DSn/PDH mapping choice in the modify-structure panel, next to the rate and
 * connector lists that the base presenter already handles. Once the base connects models, the
 * content setup model is delivered to OnContentReceivedHandler, which fills the mapping list and
 * picks the panel label from the kinds of mappings on offer. When the user picks a mapping, it is
 * written straight to the model provider's content operation. The list presenter is created in the
 * registration hook and is used by the content handler, so registration has to happen before
 * content arrives.
 */
using System;
using System.Linq;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
  /// <summary>
  /// A special presenter for view implementing ISingleMappingModifyStructureView
  /// </summary>
  internal class DsnPdhModifyStructurePresenter : ModifyStructurePresenter
  {
    //**********************| SUPPORT MEMBERS  |*********************

    private  readonly ISingleMappingModifyStructureView m_view;

    //**********************|  PRESENTERS      |**************

    private IDbDataValidListViewItemPresenter<DsnPdhMapping> m_contentListPresenter;

    //**********************|  STATES          |**************

    private readonly IDsnPdhModifyStructureModelProvider     m_modelProvider;

    //**********************|  REFERENCES      |**************

    private readonly ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;

    //**********************|  CONSTRUCTION    |**************

    public DsnPdhModifyStructurePresenter(ISingleMappingModifyStructureView view, IDsnPdhModifyStructureModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
      : base (view, modelProvider, modelDistributionManager, viewItemPresenterFactory)  
    {
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(view, "view");
      m_modelProvider = modelProvider ;
      m_view          = view;

      // The globalization processor for this reference is only set later, when models are
      // connected.
      m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(true, false);
    }


    //**********************|  TEMPLATE METHODS  (derived from MPV) |**************

    /// <summary>
    /// Will be called by a StructurePresenter after its ApplicationConnectModel#s has been called
    /// </summary>
    protected override void OnModifyStructureApplicationConnectModels()
    {
      // The base calls this hook only for the topology and direction pairs it accepts, so in other
      // setups no content is delivered and the mapping list stays unfilled.
      this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ContentId).To(OnContentReceivedHandler).At(DeliveryRate.Instant));
      m_dsnPdhMappingValidListReference.LayerAndMappingGlobalizationProcessor = m_modelProvider.LayerAndMappingGlobalizationProcessor;
    }

    protected override void OnModifyStructureRegisterViewItemPresenter()
    {
      // Runs after the base has registered its rate and connector presenters, and shares the same
      // reference list that gets the globalization processor.
      m_contentListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<DsnPdhMapping>(m_view.Content, m_dsnPdhMappingValidListReference.ReferenceList, new PresenterOpHandler<DsnPdhMapping>(OnContentConnectorViewItemSelectionChanged));
      RegisterViewItemPresenter(m_contentListPresenter);
    }
    private void OnContentReceivedHandler(IModelID modelId, IDbObject dataModel)
    {

      var iDbSetup = dataModel as IDbDsnPdhSetup;
      Guard.ThrowIfTrue(iDbSetup == null, new System.ApplicationException("dataModel must be of type IDbSonetSdhSetup"));
      // A data model of any other type leaves the list and the label unchanged.
      if (iDbSetup != null)
      {
        m_contentListPresenter.SetDbData(iDbSetup.Mapping);

        // Ds3E1 is left out of the DSn set. It is handled by its own
        // condition below.
        var contentDsnMappings = from mapping in iDbSetup.Mapping.AvailableList
                                 where DsnPdhUtil.IsDsn(mapping) &&
                                       mapping != DsnPdhMapping.Ds3E1
                                 select mapping;
                                      
        var contentPdhMappings = from mapping in iDbSetup.Mapping.AvailableList
                                 where DsnPdhUtil.IsPdh(mapping)
                                 select mapping;

        // Because && binds tighter than ||, Ds3E1 alone is enough for the combined label. For
        // example, a list holding only Ds3E1 gives DSN_PDH, and a list with only DSn mappings
        // gives DSn.
        if (contentDsnMappings.Any() && contentPdhMappings.Any()
            || iDbSetup.Mapping.AvailableList.Contains(DsnPdhMapping.Ds3E1))
        {
          m_view.ContentLabel = Properties.LanguageResources.DSN_PDH;
        }
        else if (contentDsnMappings.Any())
        {
          m_view.ContentLabel = Properties.LanguageResources.DSn;
        }
        else if (contentPdhMappings.Any())
        {
          m_view.ContentLabel = Properties.LanguageResources.PDH;
        }
        else
        {
          // This is reached when the available list is empty or holds no DSn or PDH mapping.
          Guard.Throw(new NotSupportedException("The specified DSn/PDH mapping is not supported by the DSn/PDH test application!"));
        }

      }

    }

    private void OnContentConnectorViewItemSelectionChanged(DsnPdhMapping args)
    {
      // Only the mapping is written here; the rate and connector selections are written by the
      // base presenter's own handlers.
      m_modelProvider.ContentOperation.Mapping = args;
    }


  }
}
