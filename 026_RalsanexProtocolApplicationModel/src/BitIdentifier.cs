namespace Ralsanex.Protocol.Application.ModelServices
{
    // Bit identifier with their corresponding bit mask value.
    public enum BitIdentifier
    {
        /// <summary>
        /// Bit1 is the most significant bit (0x80) and Bit8 the least (0x01).
        /// </summary>
        Bit1 = 0x80,
        Bit2 = 0x40,
        Bit3 = 0x20,
        Bit4 = 0x10,
        Bit5 = 0x08,
        Bit6 = 0x04,
        Bit7 = 0x02,
        Bit8 = 0x01
    }
}
