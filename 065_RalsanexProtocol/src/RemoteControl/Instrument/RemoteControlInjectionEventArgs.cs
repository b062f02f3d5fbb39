/*
 * Carries a serializable snapshot of a RemoteControlInjection for event handlers. The constructor
 * copies the user information string and its minimum and maximum length limits, and the members
 * then answer only from those copies. The object never changes after construction: its setter
 * throws and its state queries report read-only.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.RemoteControl.Instrument
{
    /// <summary>
    /// Event arguments for the RemoteControlInjection object
    /// </summary>
    /// <seealso cref="RemoteControlInjection"/>
    /// <seealso cref="IRemoteControlInjection"/>
    [Serializable]
    public class RemoteControlInjectionEventArgs : EventArgs, IRemoteControlInjection
    {
        private string m_userInformation;
        private readonly int m_userInformationMinLength;
        private readonly int m_userInformationMaxLength;
        
        /// <summary>
        /// The limits are read through the source's GetMemberMinValue and GetMemberMaxValue and
        /// unboxed to int. The source must return boxed int values for "UserInformation", or the
        /// casts throw InvalidCastException.
        /// </summary>
        public RemoteControlInjectionEventArgs(RemoteControlInjection objectToSerialize)
        {
            this.m_userInformation = objectToSerialize.UserInformation;
            this.m_userInformationMinLength = (int)objectToSerialize.GetMemberMinValue("UserInformation");
            this.m_userInformationMaxLength = (int)objectToSerialize.GetMemberMaxValue("UserInformation");
        }

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/RemoteControlInjectionMembers/property[@name="UserInformation"]/*' />
        /// <version>2.11.0</version>
        public string UserInformation
        {
            get
            {
                return m_userInformation;
            }
            set
            {
                throw new System.NotSupportedException("Can't set from an EventArgs class.");
            }
        }

        public object GetMemberMinValue(string memberId)
        {
            // Only the exact id "UserInformation" is known. Any other id, including one with
            // different letter case, raises ArgumentException with the id in the message.
            switch (memberId)
            {
                case "UserInformation":
                    return m_userInformationMinLength;
                default:
                    throw new System.ArgumentException("RemoteControlInjectionEventArgs.GetMemberMinValue can not evaluate memberId " + memberId);
            }
        }

        public object GetMemberMaxValue(string memberId)
        {
            // This mirrors GetMemberMinValue and returns the stored maximum length under the same
            // single-id rule.
            switch (memberId)
            {
                case "UserInformation":
                    return m_userInformationMaxLength;
                default:
                    throw new System.ArgumentException("RemoteControlInjectionEventArgs.GetMemberMaxValue can not evaluate memberId " + memberId);
            }
        }


        #region IBaseObject Members

        public Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers()
        {
            throw new NotImplementedException("RemoteControlInjection.GetAvailableMembers");
        }

        /// <summary>
        /// Every member id, known or not, reports read-only, which matches the throwing setter.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState(string memberId)
        {
		    return Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateReadOnly;
        }

        public Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState()
        {
		    return Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateReadOnly;
        }

        public virtual object GetClone()
        {
            throw new System.NotImplementedException();
        }

        #endregion

    }
}
