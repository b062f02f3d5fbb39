namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Fiber types a test configuration, a threshold or a wavelength applies to; a combination of flags.
    /// </summary>
    [System.Flags]
    public enum FiberTypes
    {
        None = 0x0,
        OM1 = 0x01,
        OM2 = 0x02,
        OM3 = 0x04,
        OM4 = 0x08,
        OS1 = 0x10,
        OS2 = 0x20,
        OM5 = 0x40,
        // Unspecified and Undefined sit outside both groups, so a test against either never matches them.,
        Unspecified = 0x80,
        Undefined = 0x100,
        MultiMode = OM1 | OM2 | OM3 | OM4 | OM5,
        SingleMode = OS1 | OS2,
        // The fiber and connector kinds of the standards' thresholds that the OLTS plug-in's threshold details (153)
        // lists by name, and their families.
        SingleModePC = 0x200,
        SingleModeUPC = 0x400,
        SingleModeAPC = 0x800,
        SingleModeLensed = 0x1000,
        MultimodePC = 0x2000,
        MultimodeAPC = 0x4000,
        SingleModeAll = SingleModePC | SingleModeUPC | SingleModeAPC | SingleModeLensed,
        MultimodeAll = MultimodePC | MultimodeAPC,
        JumpersAll = SingleModeAll | MultimodeAll,
    }
}
