/*
 * Shows a value from a fixed list as text in a text view item, looking up its display string in a
 * reference list given at construction. The base drives the four OnSetupFor methods by data state.
 * Unavailable and pending show the helper's placeholder texts, while read-only and editable show
 * the looked-up string. Connecting the view puts it in the unavailable display first.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Presenter for a text view item which displays a enumeration
    /// parameter.
    /// </summary>
    /// <typeparam name="DataType">Type of data being presented</typeparam>
    internal class DbDataValidListTextViewItemPresenter<DataType> : DbDataStateViewItemPresenter<ITextViewItem, DataType>, IDbDataValidListTextViewItemPresenter<DataType>
    {
        /// <summary>
        /// Maps each value to its display text; the constructor requires it to be non-null.
        /// </summary>
        private readonly IValidListReference<DataType> m_referenceList;

        public DbDataValidListTextViewItemPresenter(ITextViewItem listViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, IValidListReference<DataType> referenceList)
            : base(listViewItem, dataStateManagementHelper, userInputBlocker)
        {
            Guard.ThrowIfParamNull(referenceList, "referenceList");
            m_referenceList = referenceList;
        }

        #region Overridden Methods

        #region ConnectView/DisconnectView

        protected override void OnConnectView()
        {
            // Each new connection starts from the unavailable display, replacing whatever text was
            // shown before.
            OnSetupForUnavailableState();
        }

        protected override void OnDisconnectView()
        {
        }

        #endregion

        #region OnSetupFor... Methods

        protected override void OnSetupForUnavailableState()
        {
            SetupState(DataState.Unavailable);
            // Unavailable leaves the item writable, while pending and read-only lock it.
            ViewItem.ReadOnly = false;
            ITextViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.Text = DataStateManagementHelper.UnavailableText;
            }
        }

        protected override void OnSetupForPendingState()
        {
            // Pending and read-only pass through the helper's visible-status mapping, while
            // unavailable and editable set their states directly.
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Pending), true);
            ViewItem.ReadOnly = true;
            ITextViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.Text = DataStateManagementHelper.PendingText;
            }
        }

        protected override void OnSetupForReadOnlyState(IDbData<DataType> dbData)
        {
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Readonly), true);
            ViewItem.ReadOnly = true;
            SetupText(dbData);
        }

        protected override void OnSetupForEditableState(IDbData<DataType> dbData)
        {
            SetupState(DataState.Editable);
            ViewItem.ReadOnly = false;
            SetupText(dbData);
        }

        #endregion

        #endregion

        protected void SetupText(IDbData<DataType> data)
        {
            ITextViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                // data.Value is looked up in the reference list; what an unknown value yields
                // depends on that list.
                viewItem.Text = m_referenceList.GetString(data.Value);
            }
        }
    }
}
