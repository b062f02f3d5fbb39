/*
 * Shows a single-row alarm list item only while the bound alarm is present. On connect, the row
 * hides its seconds, count and rate fields and starts in the not-available status. The unavailable
 * and pending data states both pass false twice to the base SetupState. The read-only and editable
 * states share SetupAlarm, which enables the item and makes its visibility follow the alarm's
 * current state.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.ModelServices
{
	internal sealed class DbDataAlarmAlarmOnOffAppendageViewItemPresenter
        : DbDataStateViewItemPresenter<IAlarmListViewViewItem, IAlarmContainer>, IDbDataAlarmAlarmOnOffAppendageViewItemPresenter
    {
        public DbDataAlarmAlarmOnOffAppendageViewItemPresenter(IAlarmListViewViewItem alarmViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker)
			: base(alarmViewItem, dataStateManagementHelper, userInputBlocker)
		{
        }

		/// <override />
        protected override void OnConnectView()
        {
            // Every later step writes through ViewItem[0], so a view with zero rows or with
            // several rows is rejected here with an ApplicationException.
            Guard.ThrowIfFalse(ViewItem.RowsCount == 1, new ApplicationException(
                "The XAlarmListViewItem must have 1 row"));

            ViewItem[0].ShowSeconds = false;
            ViewItem[0].ShowCount = false;
            ViewItem[0].ShowRate = false;

            ViewItem[0].SetStatus(XAlarmState.NotAvailable);
        }

		/// <override />
        protected override void OnSetupForUnavailableState()
        {
            SetupState(false, false);
        }

		/// <override />
        protected override void OnSetupForPendingState()
        {
            SetupState(false, false);
        }

		/// <override />
        protected override void OnSetupForReadOnlyState(IDbData<IAlarmContainer> dbData)
		{
            SetupAlarm(dbData);
        }

		/// <override />
        protected override void OnSetupForEditableState(IDbData<IAlarmContainer> dbData)
        {
            SetupAlarm(dbData); 
        }

        private void SetupAlarm(IDbData<IAlarmContainer> dataAlarm)
        {
            ViewItem.Enabled = true;
            // Any current state other than Present hides the item but leaves it enabled, so it
            // reappears as soon as later data reports Present.
            ViewItem.Visible = dataAlarm.Value.Current == AlarmState.Present;
        }
	}
}
