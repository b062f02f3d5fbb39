namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the DS1 FDL counters
    /// </summary>
    public enum Ds1FdlCounterType
    {
        /// <summary>
        /// Enumeration value to describe G1 counter
        /// </summary>
        G1,

        /// <summary>
        /// Enumeration value to describe G2 counter
        /// </summary>
        G2,

        /// <summary>
        /// Enumeration value to describe G3 counter
        /// </summary>
        G3,

        /// <summary>
        /// Enumeration value to describe G4 counter
        /// </summary>
        G4,

        /// <summary>
        /// Enumeration value to describe G5 counter
        /// </summary>
        G5,

        /// <summary>
        /// Enumeration value to describe G6 counter
        /// </summary>
        G6,

        /// <summary>
        /// Enumeration value to describe SE counter
        /// </summary>
        Se,

        /// <summary>
        /// Enumeration value to describe FE counter
        /// </summary>
        Fe,

        /// <summary>
        /// Enumeration value to describe LV counter
        /// </summary>
        Lv,

        /// <summary>
        /// Enumeration value to describe SL counter
        /// </summary>
        Sl,

        /// <summary>
        /// Enumeration value to describe LB counter
        /// </summary>
        Lb,

        /// <summary>
        /// Enumeration value to describe PRM counter
        /// </summary>
        Prm
    }
}
