/*
 * Fills the framing field of a transmit framing configuration report from the database model that
 * matches the Tx DSn/PDH mapping. Both overrides switch on the same DsnPdhMappingTx value.
 * OnRegisterViewItemPresenter creates and registers one typed valid-list presenter bound to the
 * view's Framing item, and OnApplicationConnectModels subscribes the matching configuration model
 * to a handler. Each handler casts the delivered model and passes its Framing value to the
 * presenter created earlier. The presenter fields are therefore the state the two steps share, and
 * registration must happen before any model arrives.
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
    public class TxFramingConfigurationReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Only the field for the current Tx mapping is assigned, in OnRegisterViewItemPresenter;
        /// the other five stay null.
        /// </summary>
        IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
        IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
        IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;
        IDbDataValidListViewItemPresenter<E2Framing> m_e2FramingListPresenter;
        IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingListPresenter;
        IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingListPresenter;

        private readonly IFramingConfigurationReportView m_view;
        private readonly ITxFramingConfigurationReportModelProvider m_modelProvider;
        private readonly ITxFramingConfigurationLayoutParam m_layoutParam;

        public TxFramingConfigurationReportPresenter(IFramingConfigurationReportView view, ITxFramingConfigurationReportModelProvider modelProvider, ITxFramingConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already received view and the two factories before these
            // checks run. Only the three parameters stored here are checked, and a null one throws
            // before any field is set.
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(view, "view");
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        /// <summary>
        /// Chooses the framing type from the mapping and binds it to m_view.Framing, so every
        /// mapping shares that one view item and only the value type and its valid-list reference
        /// differ. For example, Ds3E1 gets the Ds3 list, while E4E3E2E1 gets the E1 list.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                // No mapping means no presenter. Values not listed in the switch fall through the
                // same way, which leaves the Framing item without a presenter.
                case DsnPdhMapping.None:
                    break;
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    // The reference list from a new ValidListReferenceDsnPdhDs3Framing supplies
                    // the allowed Ds3Framing values, and registering the presenter hands it to the
                    // base class.
                    m_ds3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(m_view.Framing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
                    RegisterViewItemPresenter(m_ds3FramingListPresenter);
                    break;
                case DsnPdhMapping.Ds1:
                    m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_ds1FramingListPresenter);
                    break;
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    m_e1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_e1FramingListPresenter);
                    break;
                case DsnPdhMapping.E2:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E4E3E2:
                    m_e2FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E2Framing>(m_view.Framing, new ValidListReferenceDsnPdhE2Framing().ReferenceList);
                    RegisterViewItemPresenter(m_e2FramingListPresenter);
                    break;
                case DsnPdhMapping.E3:
                case DsnPdhMapping.E4E3:
                    m_e3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E3Framing>(m_view.Framing, new ValidListReferenceDsnPdhE3Framing().ReferenceList);
                    RegisterViewItemPresenter(m_e3FramingListPresenter);
                    break;
                case DsnPdhMapping.E4:
                    m_e4FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E4Framing>(m_view.Framing, new ValidListReferenceDsnPdhE4Framing().ReferenceList);
                    RegisterViewItemPresenter(m_e4FramingListPresenter);
                    break;
            }
        }

        /// <summary>
        /// Its case groups must match OnRegisterViewItemPresenter exactly. Each handler writes to
        /// the presenter field of its own framing type, so subscribing a model whose presenter was
        /// never created would throw NullReferenceException on the first delivery. The method is
        /// sealed, so subclasses cannot change which model feeds the report.
        /// </summary>
        protected override sealed void OnApplicationConnectModels()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.None:
                    break;
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    // Subscribes to the Tx Ds3 configuration model whose ID the provider supplies,
                    // asking for instant delivery to the handler.
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds3ConfigurationTxID).To(OnDs3FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.Ds1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1ConfigurationTxID).To(OnDs1FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationTxID).To(OnE1FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.E2:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E4E3E2:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E2ConfigurationTxID).To(OnE2FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.E3:
                case DsnPdhMapping.E4E3:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E3ConfigurationTxID).To(OnE3FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.E4:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E4ConfigurationTxID).To(OnE4FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
            }
        }

        /// <summary>
        /// The as-cast yields null both for a null model and for a model of another type. Both
        /// cases end in an ApplicationException with a clear message, instead of a
        /// NullReferenceException further down.
        /// </summary>
        private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbDs3ConfigurationTx dbTx = dataModel as IDbDs3ConfigurationTx;
            Guard.ThrowIfTrue(dbTx == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationTx"));

            // Pushes the stored Framing into the presenter that was created for the Ds3, Ds3Ds1
            // and Ds3E1 mappings. This relies on OnRegisterViewItemPresenter having already run.
            m_ds3FramingListPresenter.SetDbData(dbTx.Framing);
        }

        private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbDs1ConfigurationTx dbTx = dataModel as IDbDs1ConfigurationTx;
            Guard.ThrowIfTrue(dbTx == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationTx"));

            m_ds1FramingListPresenter.SetDbData(dbTx.Framing);
        }

        private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE1ConfigurationTx dbTx = dataModel as IDbE1ConfigurationTx;
            Guard.ThrowIfTrue(dbTx == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationTx"));

            // Reached for any of the four E1-ending mappings, from E1 alone to E4E3E2E1, all of
            // which created m_e1FramingListPresenter.
            m_e1FramingListPresenter.SetDbData(dbTx.Framing);
        }

        private void OnE2FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE2ConfigurationTx dbTx = dataModel as IDbE2ConfigurationTx;
            Guard.ThrowIfTrue(dbTx == null, new ApplicationException("dataModel must be of type IDbE2ConfigurationTx"));

            m_e2FramingListPresenter.SetDbData(dbTx.Framing);
        }

        private void OnE3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE3ConfigurationTx dbTx = dataModel as IDbE3ConfigurationTx;
            Guard.ThrowIfTrue(dbTx == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationTx"));

            m_e3FramingListPresenter.SetDbData(dbTx.Framing);
        }

        private void OnE4FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE4ConfigurationTx dbTx = dataModel as IDbE4ConfigurationTx;
            Guard.ThrowIfTrue(dbTx == null, new ApplicationException("dataModel must be of type IDbE4ConfigurationTx"));

            // Only the plain E4 mapping creates m_e4FramingListPresenter, and it is also the only
            // mapping that subscribes this handler.
            m_e4FramingListPresenter.SetDbData(dbTx.Framing);
        }
    }
}
