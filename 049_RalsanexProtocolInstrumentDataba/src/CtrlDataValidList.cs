namespace Ralsanex.Protocol.Instrument.Database
{
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    /// <summary>
    /// This class is used for further valid list implementation.
    /// </summary>
    public sealed class CtrlDataValidList<T> : CtrlData<T>
    {
        #region Members

        /// <summary>
        /// Object referenced by this Data.
        /// </summary>
        private readonly DbDataValidList<T> m_object;

        /// <summary>
        /// Stays true once set by an AvailableList assignment; only the IsValidListChange setter
        /// clears it.
        /// </summary>
        private bool m_validListChange;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="theObject">The object that is referenced by the Data.</param>
        public CtrlDataValidList(DbDataValidList<T> theObject)
            : base(theObject)
        {
            this.m_object = theObject;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="theObject">The object that is referenced by the Data.</param>
        /// <param name="initialState">Initial state of the <see cref="CtrlData{T}"/> and underlying data.</param>
        public CtrlDataValidList(DbDataValidList<T> theObject, DataState initialState)
            : base(theObject, initialState)
        {
            this.m_object = theObject;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the list of valid value.
        /// </summary>
        public IList<T> AvailableList
        {
            get
            {
                return this.m_object.AvailableList;
            }

            set
            {
                // Check if the set list are the same as the existing one
                // be careful that list could have been ordered differently
                if (this.m_object.AvailableList.Count != value.Count)
                {
                    // A different count is enough to know the lists differ, so the element check
                    // is skipped.
                    this.m_validListChange = true;
                }
                else
                {
                    // The check is by membership and ignores order, so {1,2} then {2,1} counts as
                    // unchanged. Duplicates are not counted: {1,1,2} against {1,2,2} also counts
                    // as unchanged.
                    foreach (T validItem in value)
                    {
                        if (!this.m_object.AvailableList.Contains(validItem))
                        {
                            this.m_validListChange = true;
                            break;
                        }
                    }
                }

                // Because the flag is sticky, a later identical assignment still rebuilds the list
                // when an earlier change was never acknowledged.
                if (this.m_validListChange && !object.ReferenceEquals(value, this.m_object.AvailableList))
                {
                    // The existing list instance is cleared and refilled rather than replaced, so
                    // holders of a reference to AvailableList see the new items.
                    this.m_object.AvailableList.Clear();
                    foreach (T validItem in value)
                    {
                        this.m_object.AvailableList.Add(validItem);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the main value.
        /// </summary>
        public override T Value
        {
            // Validation runs before base.Value, so an out-of-list value fails even when the state
            // would also forbid the edit. Only the setter is overridden; the getter is the base
            // one.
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
            // Equality is whatever Contains uses for T; an empty list rejects every value.
            if (!this.m_object.AvailableList.Contains(valueToValidate))
            {
                Guard.Throw(new NonFatalArgumentException(string.Format(
                    "{0} isnt present in the list of {1} valid items.",
                    valueToValidate,
                    this.m_object.AvailableList.Count)));
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Indicates whether or not a value is in the list of the valid values.
        /// </summary>
        /// <returns>Returns <see cref="true"/> if value is in the list.</returns>
        public bool IsAllowed(T value)
        {
            // Combines the state check and membership, so it can answer false for a valid value
            // while not in Configuration.
            return this.IsChangeAllowed() && this.m_object.AvailableList.Contains(value);
        }

        #endregion

        #region Public flags

        /// <summary>
        /// Gets or sets a boolean flag to notify if the valid List has changed. Used by the MMI Implementation.
        /// </summary>
        public bool IsValidListChange
        {
            get
            {
                return this.m_validListChange;
            }

            set
            {
                this.m_validListChange = value;
            }
        }

        #endregion
    }
}
