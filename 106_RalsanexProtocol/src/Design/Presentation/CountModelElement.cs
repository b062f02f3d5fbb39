namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Describes the data associated with a model element that displays Count information.
    /// </summary>
    public class CountModelElement : ModelElement, ICounterModelElement, ICountModelElementTyped
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the CountModelElement class.
        /// </summary>
        public CountModelElement()
            : this(false, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CountModelElement class.
        /// </summary>
        /// <param name="externalGetManagment">Flags if fetching values is managed externally.</param>
        /// <param name="accessKey">A key that enables privileged managment methods.  Half of the key is assigned to the model element and the other half is given to an external manager</param>
        public CountModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base(externalGetManagment, accessKey)
        {
            // Default formatter so Count can be shown as text before CountFormatter is set.
            m_countFormatter = new Int64Formatter();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the callback the model element should use to fetch the base value with when item's get manager is true and the get is managed internally.
        /// </summary>
        public GetValueCallback<Ralsanex.Protocol.Instrument.Interop.ICounter> CounterGetterCallback
        {
            get { return m_countGetter; }
            set { m_countGetter = value; }
        }
        
        /// <summary>
        /// Gets or sets the formatter used for the count value.
        /// </summary>
        public IValueFormatter<long> CountFormatter
        {
            get { return m_countFormatter; }
            set { m_countFormatter = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the count for the value.
        /// </summary>
        /// <param name="count">The count value.</param>
        public void SetCount(long count)
        {
            // In external mode Count comes from TotalCount on the callback, so a stored value
            // would never be shown.
            if (ExternalGetEnabled)
                throw new System.InvalidOperationException("SetCount should not be called if gets are managed by the page model");

            m_count = count;
        }

        /// <summary>
        /// Sets the label for the count value.
        /// </summary>
        /// <param name="countLabel">The label for the count value.</param>
        public void SetCountLabel(string countLabel)
        {
            m_countLabel = countLabel;
        }
        #endregion

        #region ICounterModelElement Members

        /// <summary>
        /// Gets the label for the count value.
        /// </summary>
        public string CountLabel
        {
            get { return m_countLabel; }
        }

        /// <summary>
        /// Gets the count value.
        /// </summary>
        string ICounterModelElement.Count
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    long result = 0;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        // TotalCount is converted to long before formatting; the typed Count uses
                        // the same conversion.
                        result = (long)m_countGetter().TotalCount;
                    }
                    return m_countFormatter.GetString(result);
                }

                return m_countFormatter.GetString(m_count);
            }
        }
        #endregion

        #region ICountModelElementTyped Members

        long ICountModelElementTyped.Count
        {
            get
            {
                if (ExternalGetEnabled)
                {
                    long result = 0;
                    //Acquire the lock in order to ensure that when the value is being set no locking is in place.  
                    //Otherwise, there is a race condition where throughput can be lost when thread switching occurs.
                    using (new LockingMechanism(this))
                    {
                        result = (long)m_countGetter().TotalCount;
                    }
                    return result;
                }

                return m_count;
            }
        }

        #endregion

        #region Fields
        private long m_count;
        private IValueFormatter<long> m_countFormatter;
        private string m_countLabel = string.Empty;

        /// <summary>
        /// Must be assigned through CounterGetterCallback before Count is read in external mode.
        /// </summary>
        private GetValueCallback<Ralsanex.Protocol.Instrument.Interop.ICounter> m_countGetter;
        #endregion
    }
}
