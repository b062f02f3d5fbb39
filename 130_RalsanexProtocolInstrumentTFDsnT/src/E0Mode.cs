namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration defining E0 Mode
    /// </summary>
    public enum E0Mode
    {
        /// <summary>
        /// Enumeration value corresponding to Mode56k
        /// </summary>
        Mode56K,

        /// <summary>
        /// Enumeration value corresponding to Mode64K
        /// </summary>
        Mode64K
    } ;
}
