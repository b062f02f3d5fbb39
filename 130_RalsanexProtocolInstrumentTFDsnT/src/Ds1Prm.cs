namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the DS1 PRM message types
    /// </summary>
    public enum Ds1Prm
    {
        /// <summary>
        /// Enumeration value to describe T0 enum
        /// </summary>
        T0 = 0,

        /// <summary>
        /// Enumeration value to describe T0_1 enum
        /// </summary>
        T0_1 = 1,

        /// <summary>
        /// Enumeration value to describe T0_2 enum
        /// </summary>
        T0_2 = 2,

        /// <summary>
        /// Enumeration value to describe T0_3 enum
        /// </summary>
        T0_3 = 3,

        /// <summary>
        /// Enumeration value to describe FCS enum
        /// </summary>
        Fcs = 4
    }
}
