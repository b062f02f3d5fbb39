/*
 * Shows received DS1 FDL bit-oriented message statistics in a view. Four valid-list text items
 * show the current and previous priority BOMs and the current and previous command/response BOMs.
 * Five bool status items show link activity for idle, priority, unassigned, command/response and
 * PRM traffic. OnRegisterViewItemPresenter builds and registers these item presenters, and
 * OnApplicationConnectModels subscribes to the statistic record. Each delivered record is copied
 * field by field into the nine presenters. The handler uses the presenter fields without checks,
 * so registration must have run before any record arrives.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model and View relationship and communications
    /// </summary>
    public class FdlBitOrientedMessagesRxPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// These four presenters display Ds1Bom values, each checked against its own
        /// ValidListReferenceDs1Bom. Each current/previous pair shows the last BOM received and the
        /// one received before it.
        /// </summary>
        private IDbDataValidListTextViewItemPresenter<Ds1Bom> m_currentPriorityViewItemPresenter;
        private IDbDataValidListTextViewItemPresenter<Ds1Bom> m_previousPriorityViewItemPresenter;
        private IDbDataValidListTextViewItemPresenter<Ds1Bom> m_currentCommandResponseViewItemPresenter;
        private IDbDataValidListTextViewItemPresenter<Ds1Bom> m_previousCommandResponseViewItemPresenter;
        /// <summary>
        /// These five status presenters are each bound to one activity flag of the received record.
        /// </summary>
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_idleActivityStatusViewItemPresenter;
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_priorityStatusViewItemPresenter;
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_unassignedStatusViewItemPresenter;
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_commandResponseStatusViewItemPresenter;
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_prmStatusViewItemPresenter;

        /// <summary>
        /// The view of the model
        /// </summary>
        private IFdlBitOrientedMessagesRxView View { get; set; }

        /// <summary>
        /// Retrieves database objects from the database
        /// </summary>
        private IFdlBitOrientedMessagesRxModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Sets-up the module
        /// </summary>
        public FdlBitOrientedMessagesRxPresenter(IFdlBitOrientedMessagesRxView view, IFdlBitOrientedMessagesRxModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here; the two factories go straight to the
            // base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Sudo overridden Register-ViewItemPresenter
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_currentPriorityViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.CurrentPriorityViewItem, new ValidListReferenceDs1Bom());
            m_previousPriorityViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.PreviousPriorityViewItem, new ValidListReferenceDs1Bom());
            m_currentCommandResponseViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.CurrentCommandResponseViewItem, new ValidListReferenceDs1Bom());
            m_previousCommandResponseViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.PreviousCommandResponseViewItem, new ValidListReferenceDs1Bom());
            // Each label item is linked to the presenter of its value, so the label follows that
            // presenter's state and is not set on its own.
            m_currentPriorityViewItemPresenter.LinkStateDependantViewItem(View.CurrentPriorityLabelViewItem);
            m_previousPriorityViewItemPresenter.LinkStateDependantViewItem(View.PreviousPriorityLabelViewItem);
            m_currentCommandResponseViewItemPresenter.LinkStateDependantViewItem(View.CurrentCommandResponseLabelViewItem);
            m_previousCommandResponseViewItemPresenter.LinkStateDependantViewItem(View.PreviousCommandResponseLabelViewItem);

            // The command/response status presenter is bound to the view's CR link-activity item.
            m_idleActivityStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.IdleLinkActivityViewItem);
            m_priorityStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.PriorityLinkActivityViewItem);
            m_unassignedStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.UnassignedLinkActivityViewItem);
            m_commandResponseStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.CRLinkActivityViewItem);
            m_prmStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.PrmLinkActivityViewItem);

            // Every presenter created above is registered here. Adding a new item needs a creation
            // line, a registration line and a SetDbData line in the handler, or the item stays
            // unfed.
            RegisterViewItemPresenter(m_currentPriorityViewItemPresenter);
            RegisterViewItemPresenter(m_previousPriorityViewItemPresenter);
            RegisterViewItemPresenter(m_currentCommandResponseViewItemPresenter);
            RegisterViewItemPresenter(m_previousCommandResponseViewItemPresenter);
            RegisterViewItemPresenter(m_idleActivityStatusViewItemPresenter);
            RegisterViewItemPresenter(m_priorityStatusViewItemPresenter);
            RegisterViewItemPresenter(m_unassignedStatusViewItemPresenter);
            RegisterViewItemPresenter(m_commandResponseStatusViewItemPresenter);
            RegisterViewItemPresenter(m_prmStatusViewItemPresenter);
        }

        /// <summary>
        /// Sudo overridden Application-Connect-Models
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Asks for the record named by ModelProvider.Ds1FdlStatisticRxID, delivered one tick
            // delayed, with OnDs1FdlStatisticRxReceivedHandler receiving each delivery. The
            // disconnect hook below adds nothing to undo this.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1FdlStatisticRxID)
                                                   .At(DeliveryRate.OneTickDelayed)
                                                   .To(OnDs1FdlStatisticRxReceivedHandler));
        }

        /// <summary>
        /// Sudo overridden Application-Disconnect-Models
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// Event connected to when the module receives data
        /// </summary>
        private void OnDs1FdlStatisticRxReceivedHandler(IModelID id, IDbObject data)
        {
            // The id argument is not used. The as cast gives null for any object that is not an
            // IDbDs1FdlStatisticRx, and such a delivery is skipped, so the view keeps showing the
            // values from the last good record.
            IDbDs1FdlStatisticRx dbDs1FdlStatisticRx = data as IDbDs1FdlStatisticRx;
            if (dbDs1FdlStatisticRx != null)
            {
                // The record's Last fields feed the current presenters and its Previous fields
                // feed the previous ones. Swapping them would swap the two columns shown to the
                // user.
                m_currentPriorityViewItemPresenter.SetDbData(dbDs1FdlStatisticRx.LastPriorityBom);
                m_previousPriorityViewItemPresenter.SetDbData(dbDs1FdlStatisticRx.PreviousPriorityBom);
                m_currentCommandResponseViewItemPresenter.SetDbData(dbDs1FdlStatisticRx.LastCommandResponseBom);
                m_previousCommandResponseViewItemPresenter.SetDbData(dbDs1FdlStatisticRx.PreviousCommandResponseBom);

                // Each activity flag maps one-to-one to a status presenter, in the same order the
                // presenters were created and registered.
                m_idleActivityStatusViewItemPresenter.SetDbData(dbDs1FdlStatisticRx.IdleActivityStatus);
                m_priorityStatusViewItemPresenter.SetDbData(dbDs1FdlStatisticRx.PriorityBomActivityStatus);
                m_unassignedStatusViewItemPresenter.SetDbData(dbDs1FdlStatisticRx.UnassignedBomActivityStatus);
                m_commandResponseStatusViewItemPresenter.SetDbData(dbDs1FdlStatisticRx.CommandResponseBomActivityStatus);
                m_prmStatusViewItemPresenter.SetDbData(dbDs1FdlStatisticRx.PrmActivityStatus);
            }
        }
    }
}
