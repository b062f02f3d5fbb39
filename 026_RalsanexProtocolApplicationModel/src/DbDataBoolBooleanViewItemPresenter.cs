/*
 * Shows a database boolean in a boolean view item and, when an operation handler is supplied,
 * sends user toggles back through it. Each data-state hook sets the item's Status, and sets its
 * status text only if a value translator exists. The unsupported, unavailable and pending states
 * force Status to false, while the read-only and editable states copy the stored value. With a
 * handler, connecting starts the item as unavailable and subscribes to StatusChanged; a toggle
 * runs the operation with the new Status, and a failed run restores the stored value from
 * CurrentDbData. Without a handler, connecting only shows the pending state and no event is
 * hooked.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataBoolBooleanViewItemPresenter : DbDataStateViewItemPresenter<IBooleanViewItem, bool>,
                                                        IDbDataBoolBooleanViewItemPresenter
    {
        /// <summary>
        /// Optional; when null, every hook leaves the status text untouched and only Status
        /// changes.
        /// </summary>
        private readonly ValueTranslator<bool> m_valueTranslator;
        /// <summary>
        /// Null only for the constructors that take no handler; OnConnectView and OnDisconnectView
        /// test it to decide whether StatusChanged is hooked.
        /// </summary>
        private readonly PresenterOpHandler<bool> m_operationHandler;
        /// <summary>
        /// Passed to SetupState together with the visible status for the pending and read-only
        /// states; it is true only through the constructor without a handler, which the
        /// translator-only constructor also chains to.
        /// </summary>
        private readonly bool m_isReadonly;

        /// <summary>
        /// Editable variant without status text; the cast on null selects the overload that takes a
        /// translator.
        /// </summary>
        public DbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem,
                                                  IViewItemPresenterDataStateManagementHelper
                                                      dataStateManagementHelper,
                                                  IUserInputBlocker userInputBlocker,
                                                  PresenterOpHandler<bool>
                                                      operationHandler)
            : this(
                  booleanViewItem, dataStateManagementHelper, (ValueTranslator<bool>)null, userInputBlocker,
                  operationHandler)
        {
        }

        /// <summary>
        /// The translator may be null here, but the handler may not.
        /// </summary>
        public DbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem,
                                                  IViewItemPresenterDataStateManagementHelper
                                                      dataStateManagementHelper,
                                                  ValueTranslator<bool> valueTranslator,
                                                  IUserInputBlocker userInputBlocker,
                                                  PresenterOpHandler<bool>
                                                  operationHandler) : base(booleanViewItem, dataStateManagementHelper, userInputBlocker)
        {
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");

            m_valueTranslator = valueTranslator;
            m_operationHandler = operationHandler;
            m_isReadonly = false;
        }

        /// <summary>
        /// Display-only variant with status text: it chains to the handler-less constructor, so
        /// m_isReadonly is true and no handler is stored.
        /// </summary>
        public DbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem,
                                                  IViewItemPresenterDataStateManagementHelper
                                                      dataStateManagementHelper,
                                                  ValueTranslator<bool> valueTranslator, IUserInputBlocker userInputBlocker)
            : this(booleanViewItem, dataStateManagementHelper, userInputBlocker)
        {
            Guard.ThrowIfParamNull(valueTranslator, "valueTranslator");

            m_valueTranslator = valueTranslator;
        }

        public DbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem,
                                                  IViewItemPresenterDataStateManagementHelper
                                                      dataStateManagementHelper, IUserInputBlocker userInputBlocker) : base(booleanViewItem, dataStateManagementHelper, userInputBlocker)
        {
            m_isReadonly = true;
        }

        /// <summary>
        /// Reads the view's Status, which after a toggle already holds the user's new choice; with
        /// no view item attached it throws rather than return a value.
        /// </summary>
        public bool GetCurrentValue()
        {
            var localViewItem = ViewItem;
            if (localViewItem != null)
                return localViewItem.Status;

            throw new ApplicationException("We should not reach this point ! See JaneRoe if it happens.");
        }

        /// <summary>
        /// The unavailable state is shown until real data state is applied; the handler test keeps
        /// display-only items from reacting to clicks.
        /// </summary>
        protected sealed override void OnConnectView()
        {
            if (m_operationHandler == null)
            {
                OnSetupForPendingState();
                return;
            }

            OnSetupForUnavailableState();

            ViewItem.StatusChanged += ViewItem_StatusChanged;
        }

        /// <summary>
        /// Unsubscribes only in the same case where OnConnectView subscribed.
        /// </summary>
        protected sealed override void OnDisconnectView()
        {
            if (m_operationHandler == null)
                return;

            ViewItem.StatusChanged -= ViewItem_StatusChanged;
        }

        protected sealed override void OnSetupForUnsupportedState()
        {
            SetupState(DataState.Unsupported);
            var localViewItem = ViewItem;
            if (localViewItem != null)
            {
                localViewItem.Status = false;
                if (m_valueTranslator != null)
                {
                    // The unsupported state shows no text at all, unlike the unavailable and
                    // pending states, which show the helper's texts.
                    localViewItem.SetStatusText(string.Empty);
                }
            }
        }

        protected sealed override void OnSetupForUnavailableState()
        {
            SetupState(DataState.Unavailable);
            var localViewItem = ViewItem;
            if (localViewItem != null)
            {
                localViewItem.Status = false;
                if (m_valueTranslator != null)
                {
                    localViewItem.SetStatusText(DataStateManagementHelper.UnavailableText);
                }
            }
        }

        protected sealed override void OnSetupForPendingState()
        {
            // The helper decides visibility for Pending, and m_isReadonly is forwarded as a second
            // argument.
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Pending), m_isReadonly);
            var localViewItem = ViewItem;
            if (localViewItem != null)
            {
                localViewItem.Status = false;
                if (m_valueTranslator != null)
                {
                    localViewItem.SetStatusText(DataStateManagementHelper.PendingText);
                }
            }
        }
        
        protected sealed override void OnSetupForReadOnlyState(IDbData<bool> dbData)
        {
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Readonly), m_isReadonly);
            SetupBoolean(dbData);
        }

        protected sealed override void OnSetupForEditableState(IDbData<bool> dbData)
        {
            SetupState(DataState.Editable);
            SetupBoolean(dbData);
        }
        
        /// <summary>
        /// Runs only for presenters with a handler, since only they subscribe.
        /// </summary>
        private void ViewItem_StatusChanged(object sender, EventArgs e)
        {
            var localViewItem = ViewItem;
            if (localViewItem != null)
            {
                var executionResults = OnExecuteOperation(GetCurrentValue());
                
                // ViewItem is read again after the operation, so the restore is skipped if no item
                // is attached by then.
                localViewItem = ViewItem;
                if (!executionResults.ExecutionSuccessful && localViewItem != null)
                {
                    // On failure the item is rebuilt from CurrentDbData, so the control drops the
                    // rejected toggle and shows the stored value again.
                    SetupBoolean(CurrentDbData);
                }
            }
        }

        /// <summary>
        /// Virtual so a subclass can change how the toggled value is executed; the default passes
        /// the value with the handler to the inherited ExecuteOperation.
        /// </summary>
        protected virtual ActionExecutionResults OnExecuteOperation(bool args)
        {
            return ExecuteOperation(m_operationHandler, args);
        }

        /// <summary>
        /// dataBool is dereferenced without a null check, so callers must pass real data; the
        /// translator turns the same value into the status text.
        /// </summary>
        private void SetupBoolean(IDbData<bool> dataBool)
        {
            var localViewItem = ViewItem;
            if (localViewItem != null)
            {
                localViewItem.Status = dataBool.Value;
                if (m_valueTranslator != null)
                {
                    localViewItem.SetStatusText(m_valueTranslator.ValueToString(dataBool.Value));
                }
            }
        }
    }
}
