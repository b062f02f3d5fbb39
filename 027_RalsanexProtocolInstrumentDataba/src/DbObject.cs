using System;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    ///     Provides a generic implementation for a database object, ie expression of
    ///     which the properties are known, and therefore they all hold the same DataState.
    /// </summary>
    [Serializable]
    public abstract class DbObject : IDbObject
    {
        #region Member fields and properties

        /// <summary>
        /// Defaults to Unsupported through the parameterless constructor.
        /// </summary>
        private ObjectState m_state;

        /// <summary>
        ///     The object state, marked unsupported by default
        /// </summary>
        public ObjectState State
        {
            get { return m_state; }
            set { m_state = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        ///     Creates a DbObject with state Unsupported
        /// </summary>
        protected DbObject()
            : this(ObjectState.Unsupported)
        { }


        /// <summary>
        ///     Creates a DbObject with a given object state
        /// </summary>
        protected DbObject(ObjectState state)
        {
            // Every constructor ends here, so the state is always set explicitly.
            m_state = state;
        }

        /// <summary>
        ///     Copy constructor
        /// </summary>
        protected DbObject(IDbObject copy) : this(copy.State) { }
        #endregion
    }
}
