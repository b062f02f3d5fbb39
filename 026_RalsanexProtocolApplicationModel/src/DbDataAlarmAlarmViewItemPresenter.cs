using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This is a presenter for a <see cref="IAlarmViewItem"/> whose value
    /// is backed by a <see cref="IAlarmContainer"/>. It interacts with the
    /// presenter helper to detect the data state and populate view accordingly.
    /// </summary>
    internal sealed class DbDataAlarmAlarmViewItemPresenter : DbDataStateAlarmViewItemPresenter<IAlarmContainer>,
                                                                                    IDbDataAlarmAlarmViewItemPresenter
    {
        #region member data

        /// <summary>
        /// The translator for the alarm
        /// </summary>
        readonly ValueTranslator<AlarmViewItemStatus> m_alarmTranslator;

        #endregion
        #region constructor
        /// <summary>
        /// Major constructor
        /// </summary>
        /// <param name="alarmViewItem">The view can't be null</param>
        /// <param name="dataStateManagementHelper">The data state management helper, can't be null</param>
        /// <param name="userInputBlocker">The data state management helper, can't be null</param>
        /// <param name="alarmTranslator">The alarm translator</param>
        public DbDataAlarmAlarmViewItemPresenter(IAlarmViewItem alarmViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                                IUserInputBlocker userInputBlocker, ValueTranslator<AlarmViewItemStatus> alarmTranslator)
            : base(alarmViewItem, dataStateManagementHelper, userInputBlocker)
        {
            Guard.ThrowIfParamNull(alarmTranslator, "alarmTranslator");
            m_alarmTranslator = alarmTranslator;
        }
        #endregion

        #region abstract implementation

        /// <summary>
        /// See base class
        /// </summary>
        protected override void SetupAlarm(IDbData<IAlarmContainer> dataAlarm)
        {
            // Forces the item visible for any state that carries alarm data.
            SetupState(true, true);

            AlarmViewItemStatus alarm;
            // Order sets priority: an active current fault wins over an active historical one.
            if (dataAlarm.Value.Current == AlarmState.Present)
            {
                alarm = AlarmViewItemStatus.Alarm;
            }
            else if (dataAlarm.Value.History == AlarmState.Present)
            {
                alarm = AlarmViewItemStatus.Warning;
            }
            else if (dataAlarm.Value.Current == AlarmState.Absent && dataAlarm.Value.History == AlarmState.Absent)
            {
                // NoAlarm needs both states to be explicitly Clear; any other mix falls through
                // to Unknown.
                alarm = AlarmViewItemStatus.NoAlarm;
            }
            else
            {
                alarm = AlarmViewItemStatus.Unknown;
            }
            IAlarmViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.SetAlarmStatus(alarm);
                // The text comes from the translated status, so the label always matches the icon
                // set just above.
                viewItem.SetAlarmStatusText(m_alarmTranslator.ValueToString(alarm));
            }
        }
        #endregion
    }
}
