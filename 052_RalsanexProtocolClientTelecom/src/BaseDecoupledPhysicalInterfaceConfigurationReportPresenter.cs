/*
 * Presenter base that feeds a report view the Tx and Rx DsnPdh mappings held in a layout
 * parameter, plus a transmission direction given at construction. The direction is pushed to the
 * view once, in the constructor. The mappings are read from the layout parameter and assigned to
 * the view each time view-item presenters are registered. Both the registration override and the
 * model-connection override are sealed, so subclasses extend them through the OnBase* hooks.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public abstract class BaseDecoupledPhysicalInterfaceConfigurationReportPresenter : DbModelApplicationViewPresenter
    {
        #region Nested Members
        readonly IBaseDecoupledPhysicalInterfaceConfigurationControlReportView m_view;
        readonly IDecoupledPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
        #endregion

        #region Protected Properties

        protected DsnPdhMapping TxMapping
        {
            // Reads through to the layout parameter on every access; no copy is kept here.
            get { return m_layoutParam.DsnPdhMappingTx; }
        }

        protected DsnPdhMapping RxMapping
        {
            get { return m_layoutParam.DsnPdhMappingRx; }
        }
        #endregion

        #region Constructors
        protected BaseDecoupledPhysicalInterfaceConfigurationReportPresenter(IBaseDecoupledPhysicalInterfaceConfigurationControlReportView view, IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory,
            TransmissionDirection tranmissionDirection)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_layoutParam = layoutParam;
            m_view.TransmissionDirection = tranmissionDirection;
        }

        #endregion

        #region Protected Methods

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Tx is assigned before Rx. The view setters only build content once both mappings are
            // set, so on a first registration the build happens during the Rx assignment. A None
            // from the layout parameter is refused by the view's setter guard.
            m_view.TxMapping = TxMapping;
            m_view.RxMapping = RxMapping;

            OnBaseRegisterViewItemPresenter();
        }

        protected sealed override void OnApplicationConnectModels()
        {
            OnBaseApplicationConnectModels();
        }
        protected virtual void OnBaseApplicationConnectModels()
        {
        }
        protected virtual void OnBaseRegisterViewItemPresenter()
        {
        }
        #endregion

    }
}
