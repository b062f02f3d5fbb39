namespace Ralsanex.Protocol.Instrument.Database
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    /// <summary>
    /// Value is accepted only within the inclusive range [Min, Max], compared through
    /// IComparable&lt;T&gt;.
    /// </summary>
    public sealed class CtrlDataValidRange<T> : CtrlData<T> where T : IComparable<T>
    {
        #region Members

        /// <summary>
        /// Object referenced by this controler.
        /// </summary>
        private readonly DbDataValidRange<T> m_object;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="theObject">The object that is referenced by the controler.</param>
        public CtrlDataValidRange(DbDataValidRange<T> theObject)
            : base(theObject)
        {
            this.m_object = theObject;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="theObject">The object that is referenced by the controler.</param>
        /// <param name="initialState">Initial state of the <see cref="CtrlData{T}"/> and underlying data.</param>
        public CtrlDataValidRange(DbDataValidRange<T> theObject, DataState initialState)
            : base(theObject, initialState)
        {
            this.m_object = theObject;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the minimum value of the range.
        /// </summary>
        public T Min
        {
            get
            {
                return this.m_object.Min;
            }

            set
            {
                // Min and Max are not guarded by the state and are not checked against each other
                // or against the current value. The current value stays as it is even if it now
                // falls outside the range.
                this.m_object.Min = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximm value of the range.
        /// </summary>
        public T Max
        {
            get
            {
                return this.m_object.Max;
            }

            set
            {
                this.m_object.Max = value;
            }
        }

        /// <summary>
        /// Gets or sets the main value.
        /// </summary>
        public override T Value
        {
            get
            {
                return base.Value;
            }

            set
            {
                this.ValidateValue(value);
                base.Value = value;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Checks if the value is allowed and throws an exception if it's impossible.
        /// </summary>
        private void ValidateValue(T valueToValidate)
        {
            // Both bounds are inclusive: with Min 0 and Max 10, both 0 and 10 pass and 11 fails.
            // If Min is greater than Max, every value fails.
            if (valueToValidate.CompareTo(this.m_object.Min) < 0 || valueToValidate.CompareTo(this.m_object.Max) > 0)
            {
                Guard.Throw(new NonFatalArgumentOutOfRangeException(string.Format(
                    "{0} is out of range [{1},{2}].",
                    valueToValidate,
                    this.m_object.Min,
                    this.m_object.Max)));
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Indicates whether or not a value is in the allowed range.
        /// </summary>
        /// <returns>Returns <see cref="true"/> if value is allowed.</returns>
        public bool IsAllowed(T value)
        {
            // Uses the same inclusive bounds as ValidateValue, and also requires the editable
            // state.
            return this.IsChangeAllowed() && (value.CompareTo(this.m_object.Min) >= 0) && (value.CompareTo(this.m_object.Max) <= 0);
        }

        #endregion
    }
}
