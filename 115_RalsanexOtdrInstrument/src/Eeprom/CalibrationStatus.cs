namespace Ralsanex.Otdr.Instrument.Eeprom {
    /// <summary>
    /// State of the correction factors held in module calibration memory.
    /// </summary>
    public enum CalibrationStatus {
      /// <summary>Calibration settings are not done, they are at factory setting</summary>
      NotDone,
      /// <summary>Correction factors from eeprom have been loaded</summary>
      Pass,
      /// <summary>At initialization, the correction factor from eeprom could not be loaded, it should be recalculated</summary>
      Failed,
      /// <summary>Calibration setting are not used internaly because this particular module do not need correction</summary>
      NotApplicable,
    }
}
