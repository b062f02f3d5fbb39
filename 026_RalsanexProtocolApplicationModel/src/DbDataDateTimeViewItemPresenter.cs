/*
 * Binds a date-time view item to a database value held as a long. Readonly and editable states
 * convert the long with ToInstrumentDateTime, while unavailable and pending states show
 * DateTime.MinValue. When an operation handler is supplied, the presenter listens to the view and
 * sends each edited date back as ToInstrumentTimestamp through ExecuteOperation. Without a handler
 * it only displays the value. Value() reads the view directly and uses DateTime.ToBinary, not the
 * instrument timestamp.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataDateTimeViewItemPresenter
        : DbDataStateViewItemPresenter<IDateTimeViewItem>, IDbDataDateTimeViewItemPresenter
    {
        private readonly PresenterOpHandler<long> m_operationHandler;
        private readonly ValueTranslator<long> m_valueTranslator;

        public DbDataDateTimeViewItemPresenter(IDateTimeViewItem dateTimeViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, ValueTranslator<long> valueTranslator)
            : this(dateTimeViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, null)
        {
        }

        /// <summary>
        /// The operation handler may be null, and that choice decides whether the view's edits are
        /// sent anywhere.
        /// </summary>
        public DbDataDateTimeViewItemPresenter(IDateTimeViewItem item, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, ValueTranslator<long> valueTranslator, PresenterOpHandler<long> operationHandler)
            : base(item, dataStateManagementHelper, userInputBlocker)
        {
            m_valueTranslator = valueTranslator;
            m_operationHandler = operationHandler;
        }

        #region IDbDateTimeViewItemPresenter Members


        /// <summary>
        /// Throws ApplicationException when no view is connected.
        /// </summary>
        public long Value()
        {
            var viewItem = ViewItem;
            if (viewItem != null) return viewItem.DateTime.ToBinary();
            throw new ApplicationException("We should not reach this point ! See JaneRoe if it happens.");
        }


        #endregion

        #region BaseViewItemPresenter Members

        protected override void OnConnectView()
        {
            // With no handler the view starts in the pending state and no listener is added.
            // OnDisconnectView tests the same condition, so subscribe and unsubscribe stay paired.
            if (m_operationHandler == null) OnSetupForPendingState();
            else
            {
                OnSetupForUnavailableState();
                    // The unavailable setup writes DateTime.MinValue before the handler is
                    // attached, so that reset cannot reach the operation handler.
                    ViewItem.DateTimeValueChanged += new EventHandler(DateTimeViewItem_DateTimeValueChanged);
            }
        }

        protected override void OnDisconnectView()
        {
            if (m_operationHandler != null) ViewItem.DateTimeValueChanged -= DateTimeViewItem_DateTimeValueChanged;
        }

        protected override void OnSetupForUnavailableState()
        {
            SetupState(DataState.Unavailable);
            if (ViewItem != null) ViewItem.DateTime = DateTime.MinValue;
        }

        protected override void OnSetupForPendingState()
        {
            SetupState(DataState.Pending);
            if (ViewItem != null) ViewItem.DateTime = DateTime.MinValue;
        }

        protected override void OnSetupForReadOnlyState(IDbDataState dbData)
        {
            SetupState(DataState.Readonly);
            // Assumes the state object is a DbData<long>. Any other type throws
            // InvalidCastException here.
            ViewItem.DateTime = (((DbData<long>)dbData).Value).ToInstrumentDateTime();
        }

        protected override void OnSetupForEditableState(IDbDataState dbData)
        {
            SetupState(DataState.Editable);
            ViewItem.DateTime = (((DbData<long>)dbData).Value).ToInstrumentDateTime();
        }

        #endregion

        #region Event handlers

        private void DateTimeViewItem_DateTimeValueChanged(object sender, EventArgs e)
        {
            var viewItem = ViewItem;
            if (viewItem != null)
            {
                OnExecuteOperation(viewItem.DateTime.ToInstrumentTimestamp());
            }
        }

        #endregion



        /// <summary>
        /// Virtual, so a subclass can change or wrap the operation that runs for each edit. It
        /// returns the ExecuteOperation result.
        /// </summary>
        protected virtual ActionExecutionResults OnExecuteOperation(long args)
        {
            return ExecuteOperation(m_operationHandler, args);
        }
    }
}
