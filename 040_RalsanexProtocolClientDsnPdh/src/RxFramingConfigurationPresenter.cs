/*
 * Binds one receive-side framing combo box to the matching receive configuration model, and the
 * layout parameter's receive mapping decides which of six signal levels it edits.
 * OnRegisterViewItemPresenter creates a typed list presenter over the view's Framing item.
 * OnApplicationConnectModels subscribes the model for the same level. Both methods switch on
 * DsnPdhMappingRx with identical case groups, so a model handler runs only for a mapping whose
 * case also assigns its presenter field. Received models push their Framing value into the list
 * presenter, a user selection writes the value back through the model provider's Rx operation
 * object, and the group box caption is set from the mapping name.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class RxFramingConfigurationPresenter : DbModelApplicationViewPresenter
    {
        // Controls to list view item presenters
        private IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
        /// <summary>
        /// At most one of these six list presenter fields is assigned, by the case in
        /// OnRegisterViewItemPresenter that matches the receive mapping. The others stay null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E2Framing> m_e2FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingListPresenter;

        private readonly IFramingConfigurationControlView m_view;
        private readonly IRxFramingConfigurationModelProvider m_modelProvider;
        /// <summary>
        /// Supplies DsnPdhMappingRx, which decides both the framing type being edited and the
        /// caption shown.
        /// </summary>
        private readonly IRxFramingConfigurationLayoutParam m_layoutParam;

        #region Constructor

        /// <summary>
        /// Only view, modelProvider and layoutParam are null-checked here; the other two
        /// dependencies go straight to the base class. The mapping is not read yet, only when
        /// registration and model connection run.
        /// </summary>
        public RxFramingConfigurationPresenter(IFramingConfigurationControlView view,  IRxFramingConfigurationModelProvider modelProvider, IRxFramingConfigurationLayoutParam layoutParam,  IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        #endregion

        #region Class overrides

        protected override void OnRegisterViewItemPresenter()
        {
            // Each case builds a list presenter for one framing enum. It is wired to the view's
            // single Framing item, limited to the values in the matching ValidListReference list,
            // and given a callback for user selection. A mapping that matches no case registers
            // nothing, which leaves the combo box without a presenter.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:

                    #region  DS1 Remote to HW

                    // DS1 Framing
                    m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList, OnDs1FramingViewItemSelectionChanged);
                    // Registering hands the presenter to the base class. The field keeps a copy so
                    // the received handler can push model values into it.
                    RegisterViewItemPresenter(m_ds1FramingListPresenter);

                    #endregion

                    break;

                // Unlike the E groups, the multiplexed mappings Ds3Ds1 and Ds3E1 edit DS3 framing,
                // not the lower level.
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:

                    #region DS3 Remote to HW

                    // DS3 Framing
                    m_ds3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(m_view.Framing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList, OnDs3FramingViewItemSelectionChanged);
                    RegisterViewItemPresenter(m_ds3FramingListPresenter);

                    #endregion

                    break;

                // For E mappings the case is chosen by the lowest level in the name. For example,
                // E2E1 and E4E3E2E1 both edit E1 framing, while E4E3E2 edits E2 framing.
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:

                    #region E1 Remote to HW

                    // E1 Framing
                    m_e1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList, OnE1FramingViewItemSelectionChanged);
                    RegisterViewItemPresenter(m_e1FramingListPresenter);

                    #endregion

                    break;

                case DsnPdhMapping.E2:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E4E3E2:

                    #region E2 Remote to HW

                    // E2 Framing
                    m_e2FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E2Framing>(m_view.Framing, new ValidListReferenceDsnPdhE2Framing().ReferenceList, OnE2FramingViewItemSelectionChanged);
                    RegisterViewItemPresenter(m_e2FramingListPresenter);

                    #endregion

                    break;

                case DsnPdhMapping.E3:
                case DsnPdhMapping.E4E3:

                    #region E3 Remote to HW

                    // E3 Framing
                    m_e3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E3Framing>(m_view.Framing, new ValidListReferenceDsnPdhE3Framing().ReferenceList, OnE3FramingViewItemSelectionChanged);
                    RegisterViewItemPresenter(m_e3FramingListPresenter);

                    #endregion

                    break;

                case DsnPdhMapping.E4:

                    #region E4 Remote to HW

                    // E4 Framing
                    m_e4FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E4Framing>(m_view.Framing, new ValidListReferenceDsnPdhE4Framing().ReferenceList, OnE4FramingViewItemSelectionChanged);
                    RegisterViewItemPresenter(m_e4FramingListPresenter);

                    #endregion

                    break;
            }           
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // These case groups must match OnRegisterViewItemPresenter exactly. If a model were
            // subscribed under a mapping whose presenter field was never assigned, its received
            // handler would call SetDbData on a null field.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:

                    #region  DS1 Remote to HW
                   
                    // Subscribes the DS1 receive configuration model, identified by the provider's
                    // ID, so that OnDs1FramingReceivedHandler receives each delivery. The other
                    // cases differ only in model ID and handler.
                    ModelDistributionOrder.Add(Distribution
                        .Of(m_modelProvider.Ds1ConfigurationRxID)
                        .To(OnDs1FramingReceivedHandler)
                        .At(DeliveryRate.Instant));
                  
                    #endregion

                    break;

                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:

                    #region DS3 Remote to HW

                    // DS3 Framing
                    ModelDistributionOrder.Add(Distribution
                        .Of(m_modelProvider.Ds3ConfigurationRxID)
                        .To(OnDs3FramingReceivedHandler)
                        .At(DeliveryRate.Instant));

                    #endregion

                    break;

                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:

                    #region E1 Remote to HW
                  
                    ModelDistributionOrder.Add(Distribution
                        .Of(m_modelProvider.E1ConfigurationRxID)
                        .To(OnE1FramingReceivedHandler)
                        .At(DeliveryRate.Instant));

                    #endregion

                    break;

                case DsnPdhMapping.E2:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E4E3E2:

                    #region E2 Remote to HW
                   
                    // E2 Framing
                    ModelDistributionOrder.Add(Distribution
                        .Of(m_modelProvider.E2ConfigurationRxID)
                        .To(OnE2FramingReceivedHandler)
                        .At(DeliveryRate.Instant));

                    #endregion

                    break;

                case DsnPdhMapping.E3:
                case DsnPdhMapping.E4E3:

                    #region E3 Remote to HW

                    ModelDistributionOrder.Add(Distribution
                        .Of(m_modelProvider.E3ConfigurationRxID)
                        .To(OnE3FramingReceivedHandler)
                        .At(DeliveryRate.Instant));
                    
                    #endregion

                    break;

                case DsnPdhMapping.E4:

                    #region E4 Remote to HW

                    ModelDistributionOrder.Add(Distribution
                        .Of(m_modelProvider.E4ConfigurationRxID)
                        .To(OnE4FramingReceivedHandler)
                        .At(DeliveryRate.Instant));

                    #endregion

                    break;
            }
        
            // This runs after the switch for every mapping, including one that no case matched. It
            // turns the receive mapping into a display string through the provider's globalization
            // processor and shows it as the group box caption through the view's Mapping setter.
            var valueListMapping = new ValidListReferenceDsnPdhMappings(false, true, m_modelProvider.LayerAndMappingGlobalizationProcessor);
            m_view.Mapping = valueListMapping.GetString(m_layoutParam.DsnPdhMappingRx);
        }

        #endregion

        #region Models received

        /// <summary>
        /// Checks that the delivered object is the DS1 receive configuration and throws
        /// ApplicationException if it is not. It then shows the object's Framing value in the combo
        /// box through the list presenter. The five handlers below follow the same pattern for
        /// their own level.
        /// </summary>
        private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            // This handler is subscribed only under the Ds1 case, the same case that assigns this
            // field in OnRegisterViewItemPresenter.
            m_ds1FramingListPresenter.SetDbData(data.Framing);
        }
                        
        private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbDs3ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

            // Subscribed for Ds3, Ds3Ds1 and Ds3E1, the three mappings that create the DS3 list
            // presenter.
            m_ds3FramingListPresenter.SetDbData(data.Framing);
        }

        private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            // Subscribed for E1, E2E1, E3E2E1 and E4E3E2E1, matching the E1 presenter's case
            // group.
            m_e1FramingListPresenter.SetDbData(data.Framing);
        }

        private void OnE2FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbE2ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbE2ConfigurationRx"));

            // Subscribed for E2, E3E2 and E4E3E2, matching the E2 presenter's case group.
            m_e2FramingListPresenter.SetDbData(data.Framing);
        }

        private void OnE3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbE3ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

            // Subscribed for E3 and E4E3, matching the E3 presenter's case group.
            m_e3FramingListPresenter.SetDbData(data.Framing);
        }

        private void OnE4FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbE4ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbE4ConfigurationRx"));

            // Subscribed only for the plain E4 mapping.
            m_e4FramingListPresenter.SetDbData(data.Framing);
        }

        #endregion

        #region User ViewItem SelectionChanged handling

        /// <summary>
        /// The list presenter calls this when the user picks a value from the validated E1 list. It
        /// writes the choice to the E1 receive operation's Framing, the reverse direction of
        /// OnE1FramingReceivedHandler. The selection handlers below do the same for their own
        /// level.
        /// </summary>
        private void OnE1FramingViewItemSelectionChanged(E1Framing args)
        {
            m_modelProvider.E1ConfigurationRxOperation.Framing = args;
        }

        private void OnE2FramingViewItemSelectionChanged(E2Framing args)
        {
            m_modelProvider.E2ConfigurationRxOperation.Framing = args;
        }

        private void OnE3FramingViewItemSelectionChanged(E3Framing args)
        {
            m_modelProvider.E3ConfigurationRxOperation.Framing = args;
        }

        private void OnE4FramingViewItemSelectionChanged(E4Framing args)
        {
            m_modelProvider.E4ConfigurationRxOperation.Framing = args;
        }

        /// <summary>
        /// Passed as a callback only in the Ds1 case, so no other mapping reaches it.
        /// </summary>
        private void OnDs1FramingViewItemSelectionChanged(Ds1Framing args)
        {
            m_modelProvider.Ds1ConfigurationRxOperation.Framing = args;
        }

        /// <summary>
        /// Reached for Ds3, Ds3Ds1 and Ds3E1, because all three create the DS3 list presenter with
        /// this callback.
        /// </summary>
        private void OnDs3FramingViewItemSelectionChanged(Ds3Framing args)
        {
            m_modelProvider.Ds3ConfigurationRxOperation.Framing = args;
        }       

        #endregion
    }
}
