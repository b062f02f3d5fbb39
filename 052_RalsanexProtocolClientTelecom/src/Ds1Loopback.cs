using System;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Mode of the DS1 loopback
    /// </summary>
    public enum Ds1LoopbackMode
    {
        /// <summary>
        /// Manual and AutoResponse are the only modes; the values are fixed at 0 and 1.
        /// </summary>
        Manual = 0,
        AutoResponse = 1,
    }

    /// <summary>
    /// Type of the DS1 loopback
    /// </summary>
    public enum Ds1LoopbackType
    {
        /// <summary>
        /// The values 0 to 3 are set explicitly; keep them if the type is stored or sent as a
        /// number.
        /// </summary>
        InBand = 0,
        OutOfBand = 1,
        Line = 2,
        Payload = 3,
    }
}
