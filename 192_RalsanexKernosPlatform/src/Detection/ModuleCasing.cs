namespace Ralsanex.Kernos.Platform.Detection
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides enumerated values for the casing type.  Also includes some special
    /// values that are valid to report in EEPROM but are not reported by the instrument
    /// platform.
    /// </summary>
    [ComVisible(true)]
    public enum ModuleCasing
    {
        /// <summary>
        /// Means EEPROM format version too old to contain it.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Means module does not have part of a comb.
        /// </summary>
        None = 1,
        /// <summary>
        /// Indicates that the module is part of a separate module of comb blocks.
        /// </summary>
        Iq = 2,
        /// <summary>
        /// Indicates that the modules is directly on top of the chassis.
        /// </summary>
        Iqs = 3,
        /// <summary>
        /// Indicates that the module has a FrontPort that is an FTB-1 in a full width MTS or FTB-1/v2 or FTB-2
        /// attached to the PCIe board.
        /// </summary>
        Ftb = 4,
        /// <summary>
        /// Indicates that the module is part of a separate module of comb blocks plus signal source.
        /// </summary>
        Go = 5,
        /// <summary>
        /// Indicates that the module is a combination of a TLS-100 and a SFM-100 or SFMX-100 (Axs200).
        /// </summary>
        Axs200 = 6,
        /// <summary>
        /// Indicates that the unit has an FTB1/v2 for a USB cable.
        /// </summary>
        Ftb1Usb = 7,
        /// <summary>
        /// Indicates that the unit has an FTB1/v2 for a PCIe cable.
        /// </summary>
        Ftb1Pcie = 8,
        /// <summary>
        /// Indicates it is a set of FrequencyGenerator FG boxes.
        /// NOTE: Not set by instrument platform!
        /// </summary>
        FG = 9,
        /// <summary>
        /// Marker
        /// </summary>
        Max = 10,
        /// <summary>
        /// Indicates a MiniX set of boxes which does not support platform detection or EEPROM access.
        /// </summary>
        MiniX = 11,
        /// <summary>
        /// Indicates a ModuleX set of boxes which does not support platform detection or EEPROM access.
        /// </summary>
        ModuleX = 12,
        /// <summary>
        /// Casings of the CD/PMD (SEDA) modules' EEPROM (075), codes 0 to 4 there.
        /// </summary>
        AXS250 = 13, AXS500 = 14, IQ200 = 15, IQS500 = 16, FTB400 = 17,
        /// <summary>
        /// Casings of the CD/PMD (SEDA) module manifest of 245 (Ralsanex.Seda.Detection).
        /// </summary>
        Seda = 18, Switch = 19, Handheld = 20, Mainframe = 21, OSICAS1 = 22, Invalid = 23, Modular = 24,
        /// <summary>
        /// Casings of the OTDR module manifest of 216 (Ralsanex.Otdr.Detection): the power meter variants, the AXS-10
        /// and the dark fiber launcher.
        /// </summary>
        Opm = 25, Opm1 = 26, Opm2 = 27, Opm4 = 28, Opm5 = 29, Opm7 = 30, OpmV7 = 31, Axs10 = 32, DarkFiberLauncher = 33,
        Portable = 34,
        /// <summary>
        /// Casings the protocol module detection (093, 105) gives: an AXS casing, and the casing of the FTB-8xx demo module.
        /// </summary>
        AXS = 35, Kernos4 = 36,
    }
}
