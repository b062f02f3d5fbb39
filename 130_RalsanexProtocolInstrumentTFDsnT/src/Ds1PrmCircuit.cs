namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the DS1 PRM circuits
    /// </summary>
    public enum Ds1PrmCircuit
    {
        /// <summary>
        /// PRM circuit arriving from customer
        /// </summary>
        CiToNetwork,

        /// <summary>
        /// PRM circuit going to the customer
        /// </summary>
        NetworkToCi
    }
}
