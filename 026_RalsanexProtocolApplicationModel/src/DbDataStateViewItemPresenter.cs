using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Shows or enables the view item and any linked items according to the data state pushed
    /// through SetDbData.
    /// </summary>
    public abstract class DbDataStateViewItemPresenter<TViewItem> : ViewItemPresenter<TViewItem>, IDbDataStateViewItemPresenter
        where TViewItem : class, IViewItem
    {
        private readonly IList<IViewItem> m_viewItemsList;
        private bool m_ignoreStateManagement;
        private readonly IViewItemPresenterDataStateManagementHelper m_dataStateManagementHelper;

        protected DbDataStateViewItemPresenter(TViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker)
            : this(viewItem, dataStateManagementHelper, userInputBlocker, false)
        {
        }

        protected DbDataStateViewItemPresenter(TViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker, bool ignoreStateManagement)
            : base(viewItem, userInputBlocker)
        {
            Guard.ThrowIfParamNull(viewItem, "viewItem");
            Guard.ThrowIfParamNull(dataStateManagementHelper, "dataStateManagementHelper");

            m_ignoreStateManagement = ignoreStateManagement;
            m_dataStateManagementHelper = dataStateManagementHelper;
            m_viewItemsList = new List<IViewItem>();
            // The presenter's own view item is always first in the list, so SetupState always
            // reaches it.
            m_viewItemsList.Add(viewItem);
        }

        #region IDbDataStateViewItemPresenter Members

        /// <summary>
        /// Linked items follow the same visible and enabled state; the same item may be added twice
        /// and has no removal.
        /// </summary>
        void IDbDataStateViewItemPresenter.LinkStateDependantViewItem(IViewItem viewItemToLink)
        {
            m_viewItemsList.Add(viewItemToLink);
        }

        /// <summary>
        /// Don't use virtual !!! native code relies on this.
        /// This function cannot be restored with Partial Proxy Services framework !!!
        /// </summary>
        public void SetDbData(IDbDataState dbDataState)
        {
            // Conversion runs first so both CurrentDbDataState and the state switch see the
            // converted value.
            dbDataState = OnConvertDataType(dbDataState);
            CurrentDbDataState = dbDataState;
            // An unrecognised state only updates CurrentDbDataState and leaves the view items
            // unchanged.
            switch (dbDataState.State)
            {
                case DataState.Unsupported:
                    OnSetupForUnsupportedState();
                    break;
                case DataState.Unavailable:
                    OnSetupForUnavailableState();
                    break;
                case DataState.Pending:
                    OnSetupForPendingState();
                    break;
                case DataState.Readonly:
                    OnSetupForReadOnlyState(dbDataState);
                    break;
                case DataState.Editable:
                    OnSetupForEditableState(dbDataState);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Virtual and Delegate Types
        protected virtual IDbDataState OnConvertDataType(IDbDataState dbDataState)
        {
            return dbDataState;
        }
        #endregion

        /// <summary>
        /// Returns the Current DbDataState that was last set to this presenter.
        /// </summary>
        protected IDbDataState CurrentDbDataState { get; private set;}

        /// <summary>
        /// When ignored, the DataStateManagementHelper is no longer queried and the ManageState
        /// method is no longer called to allow inheriting Presenters to setup their associated
        /// View.
        /// </summary>
        public bool IgnoreStateManagement { get { return m_ignoreStateManagement; } set { m_ignoreStateManagement = value; } }

        /// <summary>
        /// Returns the associated IViewItemPresenterDataStateManagementHelper that was set in the
        /// constructor.
        /// </summary>
        protected IViewItemPresenterDataStateManagementHelper DataStateManagementHelper
        {
            get { return m_dataStateManagementHelper; }
        }

        /// <summary>
        /// Setup the state of the View Item(s) explicitly.  This is intended to be used by inheriting
        /// types when manipulating the underlying View.
        /// </summary>
        /// <param name="visible">Indicates if the View Item should be visible.</param>
        /// <param name="enabled">Indicates if the View Item should be enabled for user interaction.</param>
        protected void SetupState(bool visible, bool enabled)
        {
            // When ignoring state management, all view items keep their current visibility and
            // enabled flags.
            if (!IgnoreStateManagement)
            {
                foreach (IViewItem viewItem in m_viewItemsList)
                {
                    viewItem.Visible = visible;
                    viewItem.Enabled = enabled;
                }
            }
        }


        /// <summary>
        /// Setup the state of the View Item(s) in accordance with the DataStateManagerHelper.
        /// </summary>
        /// <param name="state">Data state used to setup the View Item(s)</param>
        protected void SetupState(DataState state)
        {
            // The helper decides the flags per state, so the same state can look different under
            // another helper.
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(state),
                DataStateManagementHelper.GetEnableStatusForState(state));
        }

        /// <summary>
        /// Called to setup the state of the View Item(s) to Unsupported.  Inheriting Presenters can implement
        /// their own behaviors or, if the base "setup" code should be executed, that can be done by calling
        /// SetupState from the implementation.  The behavior of calling SetupState directly is to use the 
        /// current setting in the DataStateManagementHelper.
        /// </summary>
        protected virtual void OnSetupForUnsupportedState()
        {
            SetupState(DataState.Unsupported);
        }
        /// <summary>
        /// Called to setup the state of the View Item(s) to Unavailable.  Inheriting Presenters can implement
        /// their own behaviors or, if the base "setup" code should be executed, that can be done by calling
        /// SetupState from the implementation.  The behavior of calling SetupState directly is to use the 
        /// current setting in the DataStateManagementHelper.
        /// </summary>
        protected virtual void OnSetupForUnavailableState()
        {
            SetupState(DataState.Unavailable);
        }
        /// <summary>
        /// Called to setup the state of the View Item(s) to Pending.  Inheriting Presenters can implement
        /// their own behaviors or, if the base "setup" code should be executed, that can be done by calling
        /// SetupState from the implementation.  The behavior of calling SetupState directly is to use the 
        /// current setting in the DataStateManagementHelper.
        /// </summary>
        protected virtual void OnSetupForPendingState()
        {
            SetupState(DataState.Pending);
        }
        /// <summary>
        /// Called to setup the state of the View Item(s) to ReadOnly.  Inheriting Presenters can implement
        /// their own behaviors or, if the base "setup" code should be executed, that can be done by calling
        /// SetupState from the implementation.  The behavior of calling SetupState directly is to use the 
        /// current setting in the DataStateManagementHelper.
        /// </summary>
        protected virtual void OnSetupForReadOnlyState(IDbDataState dbDataState)
        {
            SetupState(DataState.Readonly);
        }
        /// <summary>
        /// Called to setup the state of the View Item(s) to Editable.  Inheriting Presenters can implement
        /// their own behaviors or, if the base "setup" code should be executed, that can be done by calling
        /// SetupState from the implementation.  The behavior of calling SetupState directly is to use the 
        /// current setting in the DataStateManagementHelper.
        /// </summary>
        protected virtual void OnSetupForEditableState(IDbDataState dbDataState)
        {
            SetupState(DataState.Editable);
        }
    }

    /// <summary>
    /// This is a convenient implementation of the DbDataStateViewItemPresenter.  It ensures that the data
    /// that is associated with it, is typed.
    /// </summary>
    public abstract class DbDataStateViewItemPresenter<TViewItem, TDataType> : DbDataStateViewItemPresenter<TViewItem>
        where TViewItem : class, IViewItem
    {
        protected DbDataStateViewItemPresenter(TViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker)
            : base(viewItem, dataStateManagementHelper, userInputBlocker)
        {
        }

        protected DbDataStateViewItemPresenter(TViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, bool ignoreStateManagement)
            : base(viewItem, dataStateManagementHelper, userInputBlocker, ignoreStateManagement)
        {
        }

        #region DbDataStateViewItemViewItemPresenter explicit overrides
        /// <summary>
        /// Sealed so subclasses override the typed overloads; the cast throws if the data state
        /// does not implement IDbData of the declared type.
        /// </summary>
        protected override sealed void OnSetupForReadOnlyState(IDbDataState dbDataState)
        {
            IDbData<TDataType> dbData = (IDbData<TDataType>)dbDataState;
            OnSetupForReadOnlyState(dbData);
        }

        protected override sealed void OnSetupForEditableState(IDbDataState dbDataState)
        {
            IDbData<TDataType> dbData = (IDbData<TDataType>)dbDataState;
            OnSetupForEditableState(dbData);
        }
        #endregion

        /// <summary>
        /// Returns the current DbData for this Presenter.
        /// </summary>
        protected IDbData<TDataType> CurrentDbData { get { return (IDbData<TDataType>)CurrentDbDataState; } }


        /// <summary>
        /// Called to setup the state of the View Item(s) to ReadOnly.  Inheriting Presenters can implement
        /// their own behaviors or, if the base "setup" code should be executed, that can be done by calling
        /// SetupState from the implementation.
        /// </summary>
        protected virtual void OnSetupForReadOnlyState(IDbData<TDataType> dbData)
        {
            // The typed default is fixed: visible and read-only, without asking the helper as the
            // untyped base does.
            SetupState(true, false);
        }
        /// <summary>
        /// Called to setup the state of the View Item(s) to Editable.  Inheriting Presenters can implement
        /// their own behaviors or, if the base "setup" code should be executed, that can be done by calling
        /// SetupState from the implementation.
        /// </summary>
        protected virtual void OnSetupForEditableState(IDbData<TDataType> dbData)
        {
            // Visible and enabled regardless of the helper's setting for the Writable state.
            SetupState(true, true);
        }
    }
}
