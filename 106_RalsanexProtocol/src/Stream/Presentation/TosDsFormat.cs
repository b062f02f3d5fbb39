namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// ToS/DS display formats
    /// </summary>
    public enum TosDsFormat 
    {
        /// <summary>
        /// Binary format
        /// </summary>
        TosDsFormatBinary = 19, 

        /// <summary>
        /// Hexadecimal format
        /// </summary>
        TosDsFormatHex = 20
    }
}
