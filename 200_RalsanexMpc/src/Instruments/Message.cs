namespace Ralsanex.Mpc.Instruments
{
    /// <summary>
    /// Represents a message that might be sent to an MPC-based instrument
    /// </summary>
    abstract class Message : IMessage
    {
        private readonly MessageId _messageId;

        protected Message(MessageId messageId) => _messageId = messageId;
        
        /// <summary>
        /// The numeric value of the enumeration is the identifier sent to the device.
        /// </summary>
        public int Id => (int)_messageId;
    }
}
