using System;

using Ralsanex.Kernos.Licensing.IpServiceCommunication.Properties;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    /// <summary>
    /// A fault in the exchange itself: a reply of an unexpected type, or framing that cannot be read.
    /// </summary>
    [Serializable]
    public class ProtocolException : Exception
    {
        /// <summary>
        /// A reply whose type the caller did not expect; the type is named in the message.
        /// </summary>
        public ProtocolException(MessageType messageType)
            : base(Resources.ProtocolException + " " + messageType.ToString())
        {
        }


        public ProtocolException(string message)
            : base(message)
        {
        }
    }
}
