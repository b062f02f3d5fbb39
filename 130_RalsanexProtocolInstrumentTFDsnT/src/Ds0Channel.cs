namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the DS0 channels
    /// </summary>
    public enum Ds0Channel
    {
        /// <summary>
        /// Enumeration value to describe Channel1
        /// </summary>
        Channel1,

        /// <summary>
        /// Enumeration value to describe Channel2
        /// </summary>
        Channel2,

        /// <summary>
        /// Enumeration value to describe Channel3
        /// </summary>
        Channel3,

        /// <summary>
        /// Enumeration value to describe Channel4
        /// </summary>
        Channel4,

        /// <summary>
        /// Enumeration value to describe Channel5
        /// </summary>
        Channel5,

        /// <summary>
        /// Enumeration value to describe Channel6
        /// </summary>
        Channel6,

        /// <summary>
        /// Enumeration value to describe Channel7
        /// </summary>
        Channel7,

        /// <summary>
        /// Enumeration value to describe Channel8
        /// </summary>
        Channel8,

        /// <summary>
        /// Enumeration value to describe Channel9
        /// </summary>
        Channel9,

        /// <summary>
        /// Enumeration value to describe Channel10
        /// </summary>
        Channel10,

        /// <summary>
        /// Enumeration value to describe Channel11
        /// </summary>
        Channel11,

        /// <summary>
        /// Enumeration value to describe Channel12
        /// </summary>
        Channel12,

        /// <summary>
        /// Enumeration value to describe Channel13
        /// </summary>
        Channel13,

        /// <summary>
        /// Enumeration value to describe Channel14
        /// </summary>
        Channel14,

        /// <summary>
        /// Enumeration value to describe Channel15
        /// </summary>
        Channel15,

        /// <summary>
        /// Enumeration value to describe Channel16
        /// </summary>
        Channel16,

        /// <summary>
        /// Enumeration value to describe Channel17
        /// </summary>
        Channel17,

        /// <summary>
        /// Enumeration value to describe Channel18
        /// </summary>
        Channel18,

        /// <summary>
        /// Enumeration value to describe Channel19
        /// </summary>
        Channel19,

        /// <summary>
        /// Enumeration value to describe Channel20
        /// </summary>
        Channel20,

        /// <summary>
        /// Enumeration value to describe Channel21
        /// </summary>
        Channel21,

        /// <summary>
        /// Enumeration value to describe Channel22
        /// </summary>
        Channel22,

        /// <summary>
        /// Enumeration value to describe Channel23
        /// </summary>
        Channel23,

        /// <summary>
        /// Enumeration value to describe Channel24
        /// </summary>
        Channel24
    }
}
