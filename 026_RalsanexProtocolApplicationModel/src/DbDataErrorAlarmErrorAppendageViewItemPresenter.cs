namespace Ralsanex.Protocol.Application.ModelServices
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Alarm = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmState;
    using XAlarmStateUI = Ralsanex.Kernos.Windows.Controls.XAlarmState;
    using XHistoryStateUI =Ralsanex.Kernos.Windows.Controls.XHistoryState;
    using Ralsanex.Kernos.Framework.Core;

    /// <summary>
    /// Implementation of the IDbDataErrorAlarmErrorAppendageViewItemPresenter interface
    /// </summary>
    internal sealed class DbDataErrorAlarmErrorAppendageViewItemPresenter : 
        DbDataStateViewItemPresenter<IAlarmErrorAppendageViewItem, Instrument.FrameworkTypes.Database.IErrorContainer>, 
        IDbDataErrorAlarmErrorAppendageViewItemPresenter
    {
        /// <summary>
        /// The mask value translator for secondValue to be displayed in the ui.
        /// </summary>
        private MaskValueTranslator<decimal> m_secondValueTranslator;

        /// <summary>
        /// The mask value translator for countValue to be displayed in the ui.
        /// </summary>
        private MaskValueTranslator<decimal> m_countValueTranslator;

        /// <summary>
        /// The mask value translator for rateValue to be displayed in the ui.
        /// </summary>
        private MaskValueTranslator<double> m_rateValueTranslator;

        #region Flag to know what we should show as soon as we are connected to the UI. These values can take actions immediatly.

        /// <summary>
        /// Indicate if the seconds have to be shown as soon as we are connected to the ui.
        /// </summary>
        private bool m_showSeconds;

        /// <summary>
        /// Indicate if the rate has to be shown as soon as we are connected to the ui.
        /// </summary>
        private bool m_showRate;

        /// <summary>
        /// Indicate if the count has to be shown as soon as we are connected to the ui.
        /// </summary>
        private bool m_showCount;

        #endregion

        /// <summary>
        /// Initializes a new instance of the DbDataErrorAlarmErrorAppendageViewItemPresenter class.
        /// </summary>
        /// <param name="alarmViewItem">Reference to the AlarmViewItem linked to this presenter.</param>
        /// <param name="dataStateManagementHelper">Reference to the dataStateMaganagementHelper 
        /// needed to know how some state should behave in the ui.</param>
        /// <param name="userInputBlocker">Reference to the UserInputBlocker needed so we can determine when to block User 
        /// from saving data and erase it before it is changed by backend.</param>

        public DbDataErrorAlarmErrorAppendageViewItemPresenter(
            IAlarmErrorAppendageViewItem alarmViewItem, 
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker) :
            base(alarmViewItem, dataStateManagementHelper, userInputBlocker)
        {
            // The base class also receives alarmViewItem; this check only makes sure it is not
            // null.
            Guard.ThrowIfParamNull(alarmViewItem, "alarmViewItem");
        }

        /// <summary>
        /// Allow us to manage the second in the ui.
        /// </summary>
        /// <param name="secondValueTranslator">
        /// The MaskValueTranslator in charge of translating the second value to display to the ui.
        /// </param>
        public void EnableSecondsManagement(MaskValueTranslator<decimal> secondValueTranslator)
        {
            Guard.ThrowIfParamNull(secondValueTranslator, "secondValueTranslator");
            // The flag is kept even while disconnected so that OnConnectView can apply it later.
            m_showSeconds = true;
            if (this.ViewIsConnected)
            {
                this.ViewItem.ShowSeconds = m_showSeconds;
            }

            // A non-null translator also makes the state setup methods write the seconds field.
            m_secondValueTranslator = secondValueTranslator;
        }

        /// <summary>
        /// Allow us to manage the count in the ui.
        /// </summary>
        /// <param name="countValueTranslator">
        /// The MaskValueTranslator in charge of translating the count value to display to the ui.
        /// </param>
        public void EnableCountManagement(MaskValueTranslator<decimal> countValueTranslator)
        {
            Guard.ThrowIfParamNull(countValueTranslator, "countValueTranslator");
            // The flag is kept even while disconnected so that OnConnectView can apply it later.
            m_showCount = true;
            if (this.ViewIsConnected)
            {
                this.ViewItem.ShowCount = m_showCount;
            }

            // A non-null translator also makes the state setup methods write the count field.
            m_countValueTranslator = countValueTranslator;
        }

        /// <summary>
        /// Allow us to manage the rate.
        /// </summary>
        /// <param name="rateValueTranslator">
        /// The MaskValueTranslator in charge of translating the rate value to display to the ui.
        /// </param>
        public void EnableRateManagement(MaskValueTranslator<double> rateValueTranslator)
        {
            Guard.ThrowIfParamNull(rateValueTranslator, "rateValueTranslator");
            // The flag is kept even while disconnected so that OnConnectView can apply it later.
            m_showRate = true;
            if (this.ViewIsConnected)
            {
                this.ViewItem.ShowRate = m_showRate;
            }

            // A non-null translator also makes the state setup methods write the rate field.
            m_rateValueTranslator = rateValueTranslator;
        }

        /// <summary>
        /// Allow us to disable the seconds, rate and count management.
        /// </summary>      
        public void DisableSecondsCountRateManagement()
        {
            m_showSeconds = false;
            m_showRate = false;
            m_showCount = false;

            // Unlike the Enable methods, this does not check ViewIsConnected and writes to
            // ViewItem directly.
            this.ViewItem.ShowSeconds = false;
            this.ViewItem.ShowRate = false;
            this.ViewItem.ShowCount = false;

            // With the translators cleared, later state updates no longer write seconds, count or
            // rate.
            m_secondValueTranslator = null;
            m_countValueTranslator = null;
            m_rateValueTranslator = null;
        }

        /// <summary>
        /// Called after we have been connected to the view.
        /// Set presenter action specific to the view.
        /// </summary>
        protected override void OnConnectView()
        {
            // Replays the flags set by Enable or Disable calls made before the view was connected.
            this.ViewItem.ShowSeconds = m_showSeconds;
            this.ViewItem.ShowRate = m_showRate;
            this.ViewItem.ShowCount = m_showCount;
        }

        /// <summary>
        /// Called on the presenter so it can setup itself accordingly. 
        /// </summary>
        protected override void OnSetupForUnavailableState()
        {
            SetupState(DataState.Unavailable);
            // ViewItem may be null here, so it is read once and checked; SetupError makes no such
            // check.
            IAlarmErrorAppendageViewItem viewItem = this.ViewItem;
            if (viewItem != null)
            {
                viewItem.SetStatus(XAlarmStateUI.NotAvailable);
                viewItem.SetHistoryStatus(XHistoryStateUI.NotAvailable);

                // Set seconds to the right text according to the unavailable state
                if (m_secondValueTranslator != null)
                {
                    // Only fields that have a translator are written, matching the ones that are
                    // visible.
                    viewItem.SetSeconds(DataStateManagementHelper.UnavailableText);
                }

                // Set count to the right text according to the unavailable state
                if (m_countValueTranslator != null)
                {
                    viewItem.SetCount(DataStateManagementHelper.UnavailableText);
                }

                // Set rate to the right text according to the unavailable state
                if (m_rateValueTranslator != null)
                {
                    viewItem.SetRate(DataStateManagementHelper.UnavailableText);
                }
            }
        }

        /// <summary>
        /// Called on the presenter so it can setup itself accordingly.
        /// </summary>
        protected override void OnSetupForPendingState()
        {
           // Pending keeps the item enabled and shows the pending text in place of values.
           SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Pending),true);
            IAlarmErrorAppendageViewItem viewItem = this.ViewItem;
            if (viewItem != null)
            {
                viewItem.Enabled = true;
                viewItem.SetStatus(XAlarmStateUI.NotAvailable);
                viewItem.SetHistoryStatus(XHistoryStateUI.NotAvailable);

                // Set seconds to the right text according to the pending state
                if (m_secondValueTranslator != null)
                {
                    viewItem.SetSeconds(DataStateManagementHelper.PendingText);
                }

                // Set count to the right text according to the pending state
                if (m_countValueTranslator != null)
                {
                    viewItem.SetCount(DataStateManagementHelper.PendingText);
                }

                // Set rate to the right text according to the pending state
                if (m_rateValueTranslator != null)
                {
                    viewItem.SetRate(DataStateManagementHelper.PendingText);
                }              
            }
        }

        /// <summary>
        /// Called on the presenter so it can setup itself accordingly.
        /// </summary>
        /// <param name="dbData">Reference to the DbData containing all the Data set that came from the model.</param>
        protected override void OnSetupForReadOnlyState(IDbData<Instrument.FrameworkTypes.Database.IErrorContainer> dbData)
        {
            // The visible status for read-only comes from the helper, in the same way as for
            // pending.
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Readonly),true);
            SetupError(dbData);
        }

        /// <summary>
        /// Called on the presenter so it can setup itself accordingly so the user can edit.
        /// </summary>
        /// <param name="dbData">Reference to the DbData containing all the Data set that came from the model.</param>
        protected override void OnSetupForEditableState(IDbData<Instrument.FrameworkTypes.Database.IErrorContainer> dbData)
        {
            SetupState(DataState.Editable);
            SetupError(dbData);
        }

        /// <summary>
        /// Set the alarm status, history status, seconds, count and rate of the interface given the error data.
        /// </summary>
        /// <param name="dataError">Reference to the IDbData.</param>
        private void SetupError(IDbData<Instrument.FrameworkTypes.Database.IErrorContainer> dataError)
        {           
            // Set the history advisory status
            switch (dataError.Value.History)
            {
                // A current alarm with a history of Ok shows as History, which means an alarm
                // happened before. If both are Ok, it shows Ok.
                case Alarm.Present:
                    this.ViewItem.SetHistoryStatus(XHistoryStateUI.AlarmOn);
                    break;
                case Alarm.Masked:
                    this.ViewItem.SetHistoryStatus(XHistoryStateUI.NotAvailable);
                    break;
                case Alarm.Absent:
                    // History Ok with Current Alarm gives History; with Current Ok it gives Ok.
                    this.ViewItem.SetHistoryStatus((dataError.Value.Current == Alarm.Absent)? XHistoryStateUI.HistoryOff: XHistoryStateUI.HistoryOn);
                    break;
            }

           // Set the error status
           switch (dataError.Value.Current)
           {               
               // Disabled and Undefined both show no alarm indicator; states not listed here leave
               // the status unchanged.
               case Alarm.Present:
                   this.ViewItem.SetStatus(XAlarmStateUI.AlarmOn);
                   break;
               case Alarm.Masked:
                   this.ViewItem.SetStatus(XAlarmStateUI.NotAvailable);
                   break;
               case Alarm.Absent:
                   this.ViewItem.SetStatus(XAlarmStateUI.AlarmOff);
                   break;
               case Alarm.Inactive:                                          
                   this.ViewItem.SetStatus(XAlarmStateUI.NotAvailable);
                   break;
           }

            // Set seconds with the right value if we have a valid translator 
            if (m_secondValueTranslator != null)
            {
                // Only fields whose management has been enabled get a value.
                this.ViewItem.SetSeconds(m_secondValueTranslator.ValueToString(dataError.Value.Second));
            }

            // Set count with the right value if we have a valid translator 
            if (m_countValueTranslator != null)
            {
                this.ViewItem.SetCount(m_countValueTranslator.ValueToString(dataError.Value.Count));
            }

            // Set rate with the right value if we have a valid translator 
            if (m_rateValueTranslator != null)
            {
                this.ViewItem.SetRate(m_rateValueTranslator.ValueToString(dataError.Value.Rate));
            }
        }     
    }
}
