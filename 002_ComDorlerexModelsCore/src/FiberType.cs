namespace Com.Dorlerex.Models.Core
{
    /// <summary>
    /// Fixed numbers matter because integer JSON input is cast to this enum without a check.
    /// </summary>
    public enum FiberType
    {
        NotDefined = 0, 
        SM = 1,
        MM = 2,
        MM_50 = 3,
        MM_62_5 = 4,
        OS1 = 5, 
        OS2 = 6,
        OM1 = 7,
        OM2 = 8,
        OM3 = 9,
        OM4 = 10,
        OM5 = 11,
        // The polarization maintaining and mode field diameter fibers the OLTS plug-in (153) leaves out of standard thresholds.
        PmFiber = 12,
        MfdFiber = 13
    }
}
