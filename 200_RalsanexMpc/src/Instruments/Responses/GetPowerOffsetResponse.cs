namespace Ralsanex.Mpc.Instruments.Responses
{
    /// <summary>
    /// Represents a read response from Kernos firmware
    /// </summary>
    class GetPowerOffsetResponse : Response
    {
        /// <summary>
        /// Represents the power offset in dBm
        /// </summary>
        private readonly double _powerOffset;

        /// <summary>
        /// Initializes a new instance of <see cref="GetPowerOffsetResponse"/>
        /// </summary>
        /// <param name="response">Raw binary stream received as response</param>
        /// <param name="messageId">MessageId to which is associated</param>
        public GetPowerOffsetResponse(byte[] response, MessageId messageId)
            : base(messageId)
        {
            // The device sends hundredths of a dB as a 32-bit integer at offset 0; e.g. 150
            // becomes 1.5 dB.
            _powerOffset = ParseInt32(response, 0) / 100d;
        }

        /// <summary>
        /// Gets the read value
        /// </summary>
        public override object Data => _powerOffset;
    }
}
