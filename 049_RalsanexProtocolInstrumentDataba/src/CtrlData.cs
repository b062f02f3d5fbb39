namespace Ralsanex.Protocol.Instrument.Database
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    /// <summary>
    /// Wraps a DbData and gates edits of its value on the data state. The wrapper owns the state:
    /// constructing it overwrites whatever state the wrapped object already had.
    /// </summary>
    public class CtrlData<T> : ICtrlDataState
    {
        #region Members

        /// <summary>
        /// Object referenced by this controler.
        /// </summary>
        private readonly DbData<T> m_object;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="theObject">The object that is referenced by the controler.</param>
        public CtrlData(DbData<T> theObject)
            : this(theObject, DataState.Editable)
        {
        }

        /// <summary>
        /// Default constructor, protected because this class is not intended to be instantiated, unless test purpose.
        /// </summary>
        /// <param name="theObject">The object that is referenced by the controler.</param>
        /// <param name="initialState">Initial state of the controler and underlying data.</param>
        protected CtrlData(DbData<T> theObject, DataState initialState)
        {
            if (theObject == null)
            {
                Guard.Throw(new ArgumentNullException("theObject"));
            }

            this.m_object = theObject;
            // The state is forced here, so the public constructor always leaves the data in
            // Configuration and therefore editable.
            this.m_object.State = initialState;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the main value.
        /// </summary>
        public virtual T Value
        {
            get
            {
                return this.m_object.Value;
            }
            set
            {
                // Only the Value setter is guarded; reading is allowed in every state.
                if (!this.IsChangeAllowed())
                {
                    Guard.Throw(new NonFatalInvalidOperationException("Cannot edit this attribute"));
                }

                this.m_object.Value = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Indicates whether or not the value can be edited, which depend on the defined state.
        /// </summary>
        /// <returns>Returns <see cref="true"/> if change is allowed.</returns>
        public virtual bool IsChangeAllowed()
        {
            // Configuration is the only state in which edits are allowed; any other DataState
            // makes the value read-only.
            return this.m_object.State == DataState.Editable;
        }

        #endregion

        /// <summary>
        /// Explicit implementation, so changing the state needs a cast to ICtrlDataState and stays
        /// out of the public surface of the class.
        /// </summary>
        DataState ICtrlDataState.State
        {
            get
            {
                return m_object.State;
            }

            set
            {
                m_object.State = value;
            }
        }
    }
}
