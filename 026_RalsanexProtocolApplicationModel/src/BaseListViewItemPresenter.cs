/*
 * Shows a database value of type DataType as a list in a list view item and turns a user's pick
 * back into a value. The base presenter drives the state changes through the OnSetupFor overrides.
 * Pending and unavailable states show one placeholder row and empty CurrentAvailableList.
 * Read-only and editable states hand the data to the derived SetupList, which fills the view
 * entries and CurrentAvailableList in the same order, because a selected row is mapped to its
 * value by index. When an operation handler is given, connecting the view subscribes to
 * SelectionChanged. Each in-range pick is passed to the handler, and a failed operation rebuilds
 * the list from the current data.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;
    using System.Collections.Generic;

    using Ralsanex.Kernos.Framework.Core;

    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    /// <summary>
    /// Generic base for list presenters; derived classes only decide how the entries are built, in
    /// SetupList.
    /// </summary>
    internal abstract class BaseListViewItemPresenter<DataType> :
        DbDataStateViewItemPresenter<IListViewItem, DataType>,
        IBaseListViewItemPresenter<DataType>
    {
        #region Construction And Destruction

        /// <summary>
        /// Chains to the next constructor with ignoreStateManagement false; no operation handler is
        /// kept, so the list is display only.
        /// </summary>
        protected BaseListViewItemPresenter(
            IListViewItem listViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            IEnumerable<KeyValuePair<DataType, string>> referenceList)
            : this(listViewItem, dataStateManagementHelper, userInputBlocker, referenceList, false)
        {
        }

        /// <summary>
        /// Without an operation handler m_operationHandler stays null, so OnConnectView puts the
        /// item in pending state and wires no selection handling.
        /// </summary>
        protected BaseListViewItemPresenter(
            IListViewItem listViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            IEnumerable<KeyValuePair<DataType, string>> referenceList,
            bool ignoreStateManagement)
            :
            base(
            listViewItem, dataStateManagementHelper, userInputBlocker, ignoreStateManagement)
        {
            Guard.ThrowIfParamNull(referenceList, "referenceList");

            ReferenceList = referenceList;
            // Created empty here so that the Clear calls in the setup methods and the Count check
            // in the selection handler never meet a null list.
            CurrentAvailableList = new List<DataType>();
        }

        protected BaseListViewItemPresenter(
            IListViewItem listViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            IEnumerable<KeyValuePair<DataType, string>> referenceList,
            PresenterOpHandler<DataType> operationHandler)
            : this(
            listViewItem,
            dataStateManagementHelper,
            userInputBlocker,
            referenceList,
            operationHandler,
            false)
        {
        }

        /// <summary>
        /// Full form used when the list both shows values and reports selections; both the handler
        /// and the reference list must be non-null.
        /// </summary>
        protected BaseListViewItemPresenter(
            IListViewItem listViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            IEnumerable<KeyValuePair<DataType, string>> referenceList,
            PresenterOpHandler<DataType> operationHandler,
            bool ignoreStateManagement)
            : base(listViewItem, dataStateManagementHelper, userInputBlocker, ignoreStateManagement)
        {
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");
            Guard.ThrowIfParamNull(referenceList, "referenceList");

            m_operationHandler = operationHandler;
            ReferenceList = referenceList;
            CurrentAvailableList = new List<DataType>();
        }

        /// <summary>
        /// Takes no reference list, so ReferenceList stays null and a derived SetupList used with
        /// this constructor must not read it.
        /// </summary>
        protected BaseListViewItemPresenter(
            IListViewItem listViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker)
            : base(listViewItem, dataStateManagementHelper, userInputBlocker)
        {
            CurrentAvailableList = new List<DataType>();
        }

        /// <summary>
        /// Chains to the constructor above first, so CurrentAvailableList exists before the handler
        /// is stored.
        /// </summary>
        protected BaseListViewItemPresenter(
            IListViewItem listViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            PresenterOpHandler<DataType> operationHandler)
            : this(listViewItem, dataStateManagementHelper, userInputBlocker)
        {
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");

            m_operationHandler = operationHandler;
        }

        #endregion // Construction And Destruction

        #region Fields

        /// <summary>
        /// Null means display only. Non-null means the view is editable and each selection change
        /// runs this handler.
        /// </summary>
        private readonly PresenterOpHandler<DataType> m_operationHandler;

        #endregion

        #region Properties

        /// <summary>
        /// Value and display-text pairs given at construction; the private setter keeps it fixed
        /// afterwards.
        /// </summary>
        protected IEnumerable<KeyValuePair<DataType, string>> ReferenceList { get; private set; }

        /// <summary>
        /// Parallel to the view's entries: view row i stands for CurrentAvailableList[i]. It is
        /// emptied whenever a placeholder row is shown.
        /// </summary>
        protected IList<DataType> CurrentAvailableList { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns the value at the view's SelectedEntryIndex, so the index must lie within
        /// CurrentAvailableList. For example, with three entries and row 1 picked it returns
        /// CurrentAvailableList[1]. The selection handler checks the range before calling it.
        /// </summary>
        public DataType GetCurrentSelection()
        {
            IListViewItem listViewItem = ViewItem;

            if (listViewItem != null)
            {
                return CurrentAvailableList[listViewItem.SelectedEntryIndex];
            }
            else
            {
                // Reached only when no view item is connected.
                throw new ApplicationException("We should not reach this point ! See PatMor if it happens.");
            }
        }

        /// <summary>
        /// Must fill the view's entry list and CurrentAvailableList in matching order from dbData;
        /// it is also called again to undo a failed selection.
        /// </summary>
        protected abstract void SetupList(IDbData<DataType> dbData);

        #endregion Methods

        // DbDataStateViewItemPresenter pure virual functions implementation
        #region DbDataStateViewItemPresenter pure virual functions implementation

        protected sealed override void OnConnectView()
        {
            // With no handler the item starts as pending and read-only. With a handler it starts
            // as unavailable but writable, and listens for selections.
            if (m_operationHandler == null)
            {
                OnSetupForPendingState();
            }
            else
            {
                OnSetupForUnavailableState();

                // Paired with the removal in OnDisconnectView; a new delegate over the same target
                // and method still unsubscribes, as C# matches delegates by target and method.
                ViewItem.SelectionChanged += new EventHandler(this.ListViewItem_SelectionChanged);
            }
        }

        protected sealed override void OnDisconnectView()
        {
            if (m_operationHandler != null)
            {
                ViewItem.SelectionChanged -= new EventHandler(this.ListViewItem_SelectionChanged);
            }
        }

        protected sealed override void OnSetupForUnavailableState()
        {
            this.SetupState(DataState.Unavailable);

            // Unavailable keeps the item writable, unlike the pending and read-only states.
            ViewItem.ReadOnly = false;

            IListViewItem listViewItem = ViewItem;

            if (listViewItem != null)
            {
                IList<string> valueList = new List<string>()
                {
                    DataStateManagementHelper.UnavailableText
                };

                listViewItem.SetEntryList(valueList);
                // Index -1 together with the emptied CurrentAvailableList leaves no row mapped to
                // a value, so the selection handler's range check ignores any event raised while
                // the placeholder row is shown.
                listViewItem.SelectedEntryIndex = -1;
                CurrentAvailableList.Clear();
            }
        }

        protected sealed override void OnSetupForPendingState()
        {
            this.SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Pending), true);

            ViewItem.ReadOnly = true;

            IListViewItem listViewItem = ViewItem;

            if (listViewItem != null)
            {
                IList<string> valueList = new List<string>()
                {
                    DataStateManagementHelper.PendingText
                };

                listViewItem.SetEntryList(valueList);
                listViewItem.SelectedEntryIndex = -1;
                CurrentAvailableList.Clear();
            }
        }

        protected sealed override void OnSetupForReadOnlyState(IDbData<DataType> dbData)
        {
            this.SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Readonly), true);

            ViewItem.ReadOnly = true;

            // Read-only still builds the full list; only the view's ReadOnly flag differs from the
            // editable state.
            SetupList(dbData);
        }

        protected sealed override void OnSetupForEditableState(IDbData<DataType> dbData)
        {
            this.SetupState(DataState.Editable);

            ViewItem.ReadOnly = false;

            SetupList(dbData);
        }
        #endregion // DbDataStateViewItemPresenter pure virual functions implementation

        private void ListViewItem_SelectionChanged(object sender, EventArgs e)
        {
            DataType selectedValue;

            IListViewItem listViewItem = ViewItem;

            // The range check keeps GetCurrentSelection from indexing outside the list, such as at
            // index -1 or when the list is empty while a placeholder is shown.
            if (listViewItem != null &&
                listViewItem.SelectedEntryIndex >= 0 &&
                listViewItem.SelectedEntryIndex < CurrentAvailableList.Count)
            {
                selectedValue = GetCurrentSelection();

                ActionExecutionResults actionResults = OnExecuteOperation(selectedValue);

                // ViewItem is read again after the operation instead of reusing the earlier
                // reference, and the rebuild below is skipped if it is now null.
                listViewItem = ViewItem;

                if (!actionResults.ExecutionSuccessful && listViewItem != null)
                {
                    // On failure the list is rebuilt from the stored data, so the view again shows
                    // the value the data holds rather than the rejected pick.
                    SetupList(this.CurrentDbData);
                }
            }
        }

        /// <summary>
        /// Override point for derived presenters. The default passes the picked value with the
        /// stored handler to the base ExecuteOperation.
        /// </summary>
        protected virtual ActionExecutionResults OnExecuteOperation(DataType args)
        {
            return ExecuteOperation(m_operationHandler, args);
        }
    }
}
