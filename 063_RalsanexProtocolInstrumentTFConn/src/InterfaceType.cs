using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Values are explicit and contiguous from zero; keep them stable, since each rate has a
    /// matching flag in IInterfaceCapabilities.
    /// </summary>
    public enum InterfaceType : int
    {
        None = 0,
        Ds1	= 1,
        Ds3 = 2,
        E1 = 3,
        E2 = 4,
        E3 = 5,
        E4 = 6,
        Sts1e = 7,
        Sts3e = 8,
        Stm0e = 9,
        Stm1e = 10,
        Oc3	= 11,
        Oc12 = 12,
        Oc48 = 13,
        Oc192 = 14,
        Oc768 = 15,
        Stm1 = 16,
        Stm4 = 17,
        Stm16 = 18,
        Stm64 = 19,
        Stm256 = 20,
        Otu3 = 21,
        Otu4 = 22,
        /// <summary>
        /// A leading underscore is needed because C# identifiers cannot start with a digit.
        /// </summary>
        _10BaseT = 23,
        _100BaseT = 24,
        _100BaseX = 25,
        _1000BaseT = 26,
        _1000BaseX = 27,
        _10GbLan = 28,
        _10GbWan = 29,
        _40Gb = 30,
        _100Gb = 31,
        _1x = 32,
        _2x = 33,
        _4x = 34,
        _10x = 35,

        /// <summary>
        /// The two interface selections of a DSn dual receive test; they are not rates and have
        /// no rate flag (IInterfaceCapabilities.IsDualRxAllowed decides them).
        /// </summary>
        DsnDualRx = 36,
        DsnSts3DualRx = 37,
    }
}
