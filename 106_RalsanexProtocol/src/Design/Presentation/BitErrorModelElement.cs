namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Describes the data associatd with a model element that displays Error information.
    /// </summary>
    public class BitErrorModelElement : ModelElement, IErrorModelElement, IErrorModelElementTyped
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the BitErrorModelElement class.
        /// </summary>
        public BitErrorModelElement()
            : this(false, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BitErrorModelElement class.
        /// </summary>
        /// <param name="externalGetManagment">Flags if fetching values is managed externally.</param>
        /// <param name="accessKey">A key that enables privileged managment methods.  Half of the key is assigned to the model element and the other half is given to an external manager</param>
        public BitErrorModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base(externalGetManagment, accessKey)
        {
            // Default formatters mean the string properties work without any setup; the setters
            // can replace them.
            m_countFormatter = new Int64Formatter();
            m_rateFormatter = new BitRateFormatter();
            m_secondsFormatter = new Int32Formatter();
            //by default the double should be zero before decimal places and no floored decimal places (default floor to 0)
            m_countInDoubleFormatter = new DoubleFormatter(0, false);

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the callback the model element should use to fetch the base value with when item's get manager is true and the get is managed internally.
        /// </summary>
        public GetValueCallback<Ralsanex.Protocol.Instrument.Interop.IError> ErrorGetterCallback
        {
            get { return m_errorGetter; }
            set { m_errorGetter = value; }
        }

        /// <summary>
        /// Gets or sets the formatter used for the counter value.
        /// </summary>
        public IValueFormatter<long> CountFormatter
        {
            get { return m_countFormatter; }
            set { m_countFormatter = value; }
        }

        /// <summary>
        /// Gets or sets the formatter used for the rate value.
        /// </summary>
        public IValueFormatter<double> RateFormatter
        {
            get { return m_rateFormatter; }
            set { m_rateFormatter = value; }
        }

        /// <summary>
        /// Gets or sets the formatter used for the seconds value.
        /// </summary>
        public IValueFormatter<int> SecondsFormatter
        {
            get { return m_secondsFormatter; }
            set { m_secondsFormatter = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the rate of errors.
        /// </summary>
        /// <param name="rate">The rate value.</param>
        public void SetRate(double rate)
        {
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetRate should not be called if gets are managed by the page model");

            m_rate = rate;
        }

        /// <summary>
        /// Sets the count of errors.
        /// </summary>
        /// <param name="count">The count value.</param>
        public void SetCount(long count)
        {
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetCount should not be called if gets are managed by the page model");

            m_count = count;
        }

        /// <summary>
        /// Sets the count of errors.
        /// </summary>
        /// <param name="count">The count value.</param>
        public void SetCount(double count)
        {
            // The double overload stores into a separate field, so it only affects CountInDouble,
            // not Count, and vice versa.
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetCount should not be called if gets are managed by the page model");

            // SetCount(long) does not update this value, so CountInDouble in local mode reflects
            // only this overload.
            m_countInDouble = count;
        }

        /// <summary>
        /// Sets the label for the rate value.
        /// </summary>
        /// <param name="rateLabel">The label for the rate value.</param>
        public void SetRateLabel(string rateLabel)
        {
            // Labels are kept locally in both modes because the instrument callback supplies only
            // values.
            m_rateLabel = rateLabel;
        }

        /// <summary>
        /// Sets the label for the count value.
        /// </summary>
        /// <param name="countLabel">The label for the count value.</param>
        public void SetCountLabel(string countLabel)
        {
            m_countLabel = countLabel;
        }

        /// <summary>
        /// Sets the current error state.
        /// </summary>
        /// <param name="current">The current state.</param>
        public void SetCurrent(AlarmState current)
        {
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetCurrent should not be called if gets are managed by the page model");

            m_current = current;
        }

        /// <summary>
        /// Sets the error state that has occurred at some time in the past.
        /// </summary>
        /// <param name="history">The history state.</param>
        public void SetHistory(AlarmState history)
        {
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetHistory should not be called if gets are managed by the page model");

            m_history = history;
        }

        /// <summary>
        /// Sets the number of errored seconds.
        /// </summary>
        /// <param name="seconds">The errored seconds.</param>
        public void SetSeconds(int seconds)
        {
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetSeconds should not be called if gets are managed by the page model");

            m_seconds = seconds;
        }

        /// <summary>
        /// Sets the label for the errored seconds.
        /// </summary>
        /// <param name="secondsLabel">The label for the errored seconds value.</param>
        public void SetSecondsLabel(string secondsLabel)
        {
            m_secondsLabel = secondsLabel;
        }

        /// <summary>
        /// Gets the count of errored seconds.
        /// </summary>
        /// <returns></returns>
        public int GetSeconds()
        {
            if (ExternalGetEnabled)
            {
                int result;
                using (new LockingMechanism(this))
                {
                    // In external mode ErrorGetterCallback must be assigned, or this call fails.
                    result = m_errorGetter().ErroredSeconds;
                }
                return result;
            }

            return m_seconds;
        }
        #endregion


        #region IErrorModelElement Members

        /// <summary>
        /// Gets the current error state.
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
                        result = (global::Ralsanex.Protocol.Design.Presentation.AlarmState)(m_errorGetter().CurrentState);
                    }
                    return result;
                }

                return m_current;
            }
        }

        /// <summary>
        /// Gets the error state that has occurred at some time in the past.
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
                        result = (global::Ralsanex.Protocol.Design.Presentation.AlarmState)(m_errorGetter().HistoryState);
                    }
                    return result;
                }

                return m_history;
            }
        }

        /// <summary>
        /// Gets the label for the errored seconds value.
        /// </summary>
        public string SecondsLabel
        {
            get { return m_secondsLabel; }
        }

        int IAlarmModelElementTyped.Seconds
        {
            get
            {
                return GetSeconds();
            }
        }

        /// <summary>
        /// Gets the count of errored seconds.
        /// </summary>
        string IAlarmModelElement.Seconds
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    int result;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        result = m_errorGetter().ErroredSeconds;
                    }
                    return m_secondsFormatter.GetString(result);
                }

                return m_secondsFormatter.GetString(m_seconds);
            }
        }

        /// <summary>
        /// Gets the label for the count value.
        /// </summary>
        public string CountLabel
        {
            get { return m_countLabel; }
        }

        /// <summary>
        /// Gets the label for the rate value.
        /// </summary>
        public string RateLabel
        {
            get { return m_rateLabel; }
        }

        string IErrorModelElement.Rate
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    double result;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        result = m_errorGetter().Rate;
                    }
                    return m_rateFormatter.GetString(result);
                }

                return m_rateFormatter.GetString(m_rate);
            }
        }

        string IErrorModelElement.Count
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    long result;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        // The instrument count is converted to long; the CountInDouble properties
                        // convert the same value to double instead.
                        result = (long)m_errorGetter().Count;
                    }
                    return m_countFormatter.GetString(result);
                }

                return m_countFormatter.GetString(m_count);
            }
        }

        double IErrorModelElementTyped.Rate
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    double result;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        result = m_errorGetter().Rate;
                    }
                    return result;
                }

                return m_rate;
            }
        }

        long IErrorModelElementTyped.Count
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    long result;
                    using (new LockingMechanism(this))
                    {
                        // Same conversion as the string Count, so the typed and formatted counts
                        // agree for a single read.
                        result = (long)m_errorGetter().Count;
                    }
                    return result;
                }

                return m_count;
            }
        }
        string IErrorModelElement.CountInDouble
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    double result;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        // In external mode both count views come from the same instrument Count,
                        // while in local mode they come from two separate fields.
                        result = System.Convert.ToDouble(m_errorGetter().Count);
                    }
                    return m_countInDoubleFormatter.GetString(result);
                }

                // Uses the DoubleFormatter built with no decimal places unless
                // CountInDoubleFormatter has been replaced.
                return m_countInDoubleFormatter.GetString(m_countInDouble);
            }
        }

        /// <summary>
        /// Gets Sets the formatter used for the count value in double.
        /// </summary>
        public IValueFormatter<double> CountInDoubleFormatter
        {
            get { return m_countInDoubleFormatter; }
            set { m_countInDoubleFormatter = value; }
        }

        double IErrorModelElementTyped.CountInDouble
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    double result;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        result = System.Convert.ToDouble(m_errorGetter().Count);
                    }
                    return result;
                }

                return m_countInDouble;
            }
        }
        #endregion

        #region Fields
        private long m_count;
        private IValueFormatter<long> m_countFormatter;
        private double m_rate;
        private IValueFormatter<double> m_rateFormatter;
        private AlarmState m_current;
        private AlarmState m_history;
        private IValueFormatter<int> m_secondsFormatter;
        private int m_seconds;
        private string m_secondsLabel = string.Empty;
        private string m_rateLabel = string.Empty;
        private string m_countLabel = string.Empty;

        /// <summary>
        /// Assigned after construction through ErrorGetterCallback; it stays null until then and is
        /// used only when ExternalGetEnabled is true.
        /// </summary>
        private GetValueCallback<Ralsanex.Protocol.Instrument.Interop.IError> m_errorGetter;

        private double m_countInDouble;
        private IValueFormatter<double> m_countInDoubleFormatter;
        #endregion
    }
}
