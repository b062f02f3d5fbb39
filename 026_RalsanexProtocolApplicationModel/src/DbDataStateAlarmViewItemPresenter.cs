using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This is a presenter for a <see cref="IAlarmViewItem"/> whose value
    /// is backed by a <see cref="IDbData{TDataType}"/>. It interacts with the
    /// presenter helper to detect the data state and populate view accordingly.
    /// </summary>
    public abstract class DbDataStateAlarmViewItemPresenter<TDataType>
        : DbDataStateViewItemPresenter<IAlarmViewItem, TDataType>, IDbDataStateAlarmViewItemPresenter
    {
        #region constructor

        /// <summary>
        /// Major constructor
        /// </summary>
        /// <param name="alarmViewItem">The view can't be null</param>
        /// <param name="dataStateManagementHelper">The data state management helper, can't be null</param>
        /// <param name="userInputBlocker">The data state management helper, can't be null</param>
        protected DbDataStateAlarmViewItemPresenter(IAlarmViewItem alarmViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker)
            : base(alarmViewItem, dataStateManagementHelper, userInputBlocker)
        { }
        #endregion

        #region sealed methods

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnConnectView()
        {
            // Alarm items always start in the pending state, whether or not any operation exists.
            OnSetupForPendingState();
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnSetupForUnavailableState()
        {
            SetupState(DataState.Unavailable);
            ViewItem.ReadOnly = false;
            IAlarmViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                // Unknown plus the unavailable text distinguishes this case from a NoAlarm result.
                viewItem.SetAlarmStatus(AlarmViewItemStatus.Unknown);
                viewItem.SetAlarmStatusText(DataStateManagementHelper.UnavailableText);
            }
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnSetupForPendingState()
        {
            // Locked and shown as pending until the first real state arrives.
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Pending), true);
            ViewItem.ReadOnly = true;
            IAlarmViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.SetAlarmStatus(AlarmViewItemStatus.Unknown);
                viewItem.SetAlarmStatusText(DataStateManagementHelper.PendingText);
            }
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnSetupForReadOnlyState(IDbData<TDataType> dbData)
        {
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Readonly), true);
            ViewItem.ReadOnly = true;

            SetupAlarm(dbData);
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnSetupForEditableState(IDbData<TDataType> dbData)
        {
            SetupState(DataState.Editable);
            ViewItem.ReadOnly = false;

            // The editable and read-only states draw the alarm the same way and differ only in the
            // ReadOnly flag and visibility.
            SetupAlarm(dbData);
        }

        #endregion

        #region abstract methos

        /// <summary>
        /// Setup the alarm depending on TDataType
        /// </summary>
        /// <param name="dataAlarm">The alarm data</param>
        protected abstract void SetupAlarm(IDbData<TDataType> dataAlarm);

        #endregion

    }
}
