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

        /// <summary>
        /// The same rates under the names other callers give them (per standard, or spelled apart).
        /// </summary>
        SonetSts1 = Sts1e,
        SonetSts3 = Sts3e,
        SonetOc3 = Oc3,
        SonetOc12 = Oc12,
        SonetOc48 = Oc48,
        SonetOc192 = Oc192,
        SonetOc768 = Oc768,
        SdhStm0 = Stm0e,
        SdhStm1 = Stm1e,
        SdhStm1Optical = Stm1,
        SdhStm4 = Stm4,
        SdhStm16 = Stm16,
        SdhStm64 = Stm64,
        SdhStm256 = Stm256,
        Undefined = None,
        NoInterface = None,
        Ds1Eleclev0 = Ds1,
        Ds3Eleclev0 = Ds3,
        PdhE1 = E1,
        SonetStm0 = Sts1e,
        Sts1E = Sts1e,
        Sts3 = Sts3e,
        Stm0E = Stm0e,
        Stm1E = Stm1e,
        _10Base_T = _10BaseT,
        _100Base_T = _100BaseT,
        _100Base_X = _100BaseX,
        _1000Base_T = _1000BaseT,
        _1000Base_X = _1000BaseX,
        _10Gb_LAN = _10GbLan,
        _10Gb_WAN = _10GbWan,
        Gbe10BaseT = _10BaseT,
        Gbe100BaseT = _100BaseT,
        Gbe100BaseX = _100BaseX,
        Gbe1000BaseT = _1000BaseT,
        Gbe1000BaseX = _1000BaseX,
        Gbe10GbLan = _10GbLan,
        Gbe10GbWan = _10GbWan,
        Gbe40Gb = _40Gb,
        Gbe100Gb = _100Gb,
        Gbe1x = _1x,
        Gbe2x = _2x,
        Gbe4x = _4x,
        Gbe10x = _10x,
    }
}
