namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Describes the data behind a model element that represents an Alarm.
    /// </summary>
    public class AlarmModelElement : ModelElement, IAlarmModelElement, IAlarmModelElementTyped
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the AlarmModelElement class.
        /// </summary>
        public AlarmModelElement()
            : this(false, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AlarmModelElement class.
        /// </summary>
        /// <param name="externalGetManagment">Flags if fetching values is managed externally.</param>
        /// <param name="accessKey">A key that enables privileged managment methods.  Half of the key is assigned to the model element and the other half is given to an external manager</param>
        public AlarmModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base(externalGetManagment, accessKey)
        {
            // Created here so the Seconds text can be formatted without the caller setting a
            // formatter first.
            m_secondsFormatter = new Int32Formatter();
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Sets the current value for the alarm.
        /// </summary>
        /// <param name="current">The current value.</param>
        public void SetCurrent(AlarmState current)
        {
            // When values are fetched externally the getters read m_alarmGetter and ignore these
            // fields, so a direct set would be lost; the throw makes that misuse visible.
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetCurrent should not be called if gets are managed by the page model");

            m_current = current;
        }

        /// <summary>
        /// Sets the history (ever hapenned) value of the alarm.
        /// </summary>
        /// <param name="history">The history value.</param>
        public void SetHistory(AlarmState history)
        {
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetHistory should not be called if gets are managed by the page model");

            m_history = history;
        }

        /// <summary>
        /// Sets the number of alarmed seconds.
        /// </summary>
        /// <param name="seconds">The alarmed seconds.</param>
        public void SetSeconds(int seconds)
        {
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetSeconds should not be called if gets are managed by the page model");

            m_seconds = seconds;
        }

        /// <summary>
        /// Sets the label for the seconds count.
        /// </summary>
        /// <param name="secondsLabel">The label for the seconds count.</param>
        public void SetSecondsLabel(string secondsLabel)
        {
            // Labels are not fetched from the instrument, so they can be set in either mode.
            m_secondsLabel = secondsLabel;
        }

        /// <summary>
        /// Gets the count of alarmed seconds.
        /// </summary>
        /// <returns></returns>
        public int GetSeconds()
        {
            // In external mode every call runs the callback, which must be assigned first or the
            // call fails.
            if (ExternalGetEnabled)
            {
                int result = 0;
                using (new LockingMechanism(this))
                {
                    // The callback is invoked while the lock is held, so the read cannot
                    // interleave with an update made under the same lock.
                    result = m_alarmGetter().AlarmedSeconds;
                }
                return result;
            }

            return m_seconds;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the callback the model element should use to fetch the base value with when item's get manager is true and the get is managed internally.
        /// </summary>
        public GetValueCallback<Ralsanex.Protocol.Instrument.Interop.IAlarm> AlarmGetterCallback
        {
            get { return m_alarmGetter; }
            set { m_alarmGetter = value; }
        }

        /// <summary>
        /// Gets or sets the formatter used for the seconds value.
        /// </summary>
        public IValueFormatter<int> SecondsFormatter
        {
            get { return m_secondsFormatter; }
            set { m_secondsFormatter = value; }
        }

        /// <summary>
        /// Gets the current state of the alarm.
        /// </summary>
        public AlarmState Current
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    AlarmState result;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        // Each read calls the getter again, so Current and History read one after
                        // the other can come from different updates.
                        result = (global::Ralsanex.Protocol.Design.Presentation.AlarmState)(m_alarmGetter().CurrentState);
                    }
                    return result;
                }

                return m_current;
            }
        }

        /// <summary>
        /// Gets the history (ever hapenned) state of the alarm.
        /// </summary>
        public AlarmState History
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    AlarmState result;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        result = (global::Ralsanex.Protocol.Design.Presentation.AlarmState)(m_alarmGetter().HistoryState);
                    }
                    return result;
                }

                return m_history;
            }
        }

        /// <summary>
        /// Gets the label for the seconds count.
        /// </summary>
        public string SecondsLabel
        {
            get { return m_secondsLabel; }
        }

        /// <summary>
        /// Gets the count of alarmed seconds.
        /// </summary>
        string IAlarmModelElement.Seconds
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    int result = 0;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        result = m_alarmGetter().AlarmedSeconds;
                    }
                    // The value is formatted after the lock is released, which keeps the locked
                    // section as short as possible.
                    return m_secondsFormatter.GetString(result);
                }

                return m_secondsFormatter.GetString(m_seconds);
            }
        }
        #endregion

        #region IAlarmModelElementTyped Members

        /// <summary>
        /// The typed view returns the raw integer that the string view formats.
        /// </summary>
        int IAlarmModelElementTyped.Seconds
        {
            get
            {
                return GetSeconds();
            }
        }

        #endregion


        #region Fields
        private AlarmState m_current;
        private AlarmState m_history;
        private IValueFormatter<int> m_secondsFormatter;
        private int m_seconds;
        /// <summary>
        /// Starts empty rather than null, so the label can be displayed before SetSecondsLabel is
        /// called.
        /// </summary>
        private string m_secondsLabel = string.Empty;

        private GetValueCallback<Ralsanex.Protocol.Instrument.Interop.IAlarm> m_alarmGetter;
        #endregion

    }
}
