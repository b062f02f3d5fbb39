/*
 * Shows a single boolean from the database as an alarm error appendage indicator, where true
 * lights AlarmOn and false shows AlarmOff. The unavailable and pending states force AlarmOff,
 * while the read-only and editable states both set their state and then route the value through
 * SetupAlarm.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class DbDataBoolStatusAlarmErrorAppendageViewItemPresenter : DbDataStateViewItemPresenter<IAlarmErrorAppendageViewItem, bool>, IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter
    {
        public DbDataBoolStatusAlarmErrorAppendageViewItemPresenter(IAlarmErrorAppendageViewItem alarmViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker)
            : base(alarmViewItem, dataStateManagementHelper, userInputBlocker)
        {
            Guard.ThrowIfParamNull(alarmViewItem, "alarmViewItem");
        }

        /// <summary>
        /// There is nothing to configure on connect, so the view item keeps whatever count, rate
        /// and seconds display settings it already has.
        /// </summary>
        protected override void OnConnectView()
        {
        }

        /// <summary>
        /// Only the status is reset here; the view item's enabled flag is not touched.
        /// </summary>
        protected override void OnSetupForUnavailableState()
        {
            SetupState(DataState.Unavailable);

            IAlarmErrorAppendageViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.SetStatus(XAlarmState.AlarmOff);
            }
        }

        protected override void OnSetupForPendingState()
        {
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Pending), true);

            IAlarmErrorAppendageViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.SetStatus(XAlarmState.AlarmOff);
            }
        }

        protected override void OnSetupForReadOnlyState(IDbData<bool> dbData)
        {
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Readonly), true);
            SetupAlarm(dbData);
        }

        protected override void OnSetupForEditableState(IDbData<bool> dbData)
        {
            // Passes DataState.Editable straight to SetupState, the same overload the unavailable
            // setup uses, rather than the helper's visible status that the read-only setup passes.
            SetupState(DataState.Editable);
            SetupAlarm(dbData);
        }


        private void SetupAlarm(IDbData<bool> dataAlarm)
        {
            ViewItem.SetStatus(dataAlarm.Value ? XAlarmState.AlarmOn : XAlarmState.AlarmOff);
        }
    }
}
