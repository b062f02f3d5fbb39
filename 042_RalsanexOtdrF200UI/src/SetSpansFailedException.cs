/*
 * Defines the exception for a failed span setting, built on HandledException with the usual four
 * constructors. Its Message yields a resource text when the base reports DefaultMessage, and the
 * base message otherwise. Serialization goes straight to the base after a null check on info.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Otdr.F200.UI.Properties;
using S = System.Runtime.Serialization;

namespace Ralsanex.Otdr.F200.UI
{
    [Serializable]
    public class SetSpansFailedException : HandledException
    {
        #region Constructors

        public SetSpansFailedException()
        {
        }

        public SetSpansFailedException(string message) : base(message)
        {
        }

        public SetSpansFailedException(string message, Exception inner) : base(message, inner)
        {
        }

        [CLSCompliant(false)]
        protected SetSpansFailedException(ISerializationInfo info, S.StreamingContext context)
            : base(info, context)
        {
            // Rejects a null info with ArgumentNullException, but only after the base constructor
            // has already been given it.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
        }

        #endregion

        #region Public methods

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, S.StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);
        }

        #endregion

        #region Public properties

        public override string Message
        {
            get
            {
                // DefaultMessage comes from the base class. When it is set, the resource string is
                // passed through string.Format with no arguments.
                if (DefaultMessage)
                {
                    return string.Format(Resources.MessageSetSpansFailedException);
                }
                else
                {
                    return base.Message;
                }
            }
        }

        #endregion

    }
}
