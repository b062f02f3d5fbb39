/*
 * Applies one of three fixed object states, chosen at construction, to the database object held by
 * an attributed object, and exposes that object's ID.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public class StateHandleObject : IStateHandledObject
    {
        private readonly IAttributedDbObject m_attributedDbObject;
        private readonly ObjectState m_initialState;
        private readonly ObjectState m_startedState;
        private readonly ObjectState m_stoppedState;

        public StateHandleObject(IAttributedDbObject attributedDbObject, ObjectState initialState, ObjectState startedState, ObjectState stoppedState)
        {
            m_attributedDbObject = attributedDbObject;
            m_initialState = initialState;
            m_startedState = startedState;
            m_stoppedState = stoppedState;
        }

        /// <summary>
        /// Each setter needs the held object to be a DbObject, or the cast throws
        /// InvalidCastException. The three states are readonly and never change after construction.
        /// </summary>
        void IStateHandledObject.SetObjectStateStartConfirmed()
        {
            ((DbObject) m_attributedDbObject.Object).State = m_startedState;
        }

        void IStateHandledObject.SetObjectStateStopConfirmed()
        {
            ((DbObject) m_attributedDbObject.Object).State = m_stoppedState;
        }

        void IStateHandledObject.SetInitialState()
        {
            ((DbObject) m_attributedDbObject.Object).State = m_initialState;
        }

        /// <summary>
        /// Read from the attributes on each call, not cached.
        /// </summary>
        public IDbObjectID ObjectID
        {
            get
            {
                return m_attributedDbObject.Attributes.ID;
            }
        }
    }
}
