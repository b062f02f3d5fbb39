namespace Ralsanex.Mpc.Instruments.Responses
{
    /// <summary>
    /// Represents a read response from Kernos firmware
    /// </summary>
    class GetMinPowerFailResponse : Response
    {
        /// <summary>
        /// Represents the min power fail value in dBm
        /// </summary>
        private readonly double _minPowerFail;

        /// <summary>
        /// Initializes a new instance of <see cref="GetMinPowerFailResponse"/>
        /// </summary>
        /// <param name="response">Raw binary stream received as response</param>
        /// <param name="messageId">MessageId to which is associated</param>
        public GetMinPowerFailResponse(byte[] response, MessageId messageId)
            : base(messageId)
        {
            // The device sends hundredths of a dBm as a 32-bit integer at offset 0; e.g. -2550
            // becomes -25.5 dBm.
            _minPowerFail = ParseInt32(response, 0) / 100d;
        }

        /// <summary>
        /// Gets the read value
        /// </summary>
        public override object Data => _minPowerFail;
    }
}
