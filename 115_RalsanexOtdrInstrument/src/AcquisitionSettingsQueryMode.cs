/*
 * Enum of three acquisition-settings query modes, numbered 0 to 2.
 */
namespace Ralsanex.Otdr.Instrument {
  public enum AcquisitionSettingsQueryMode {
    LinkEvents,
    SinglePulse,
    StrongFresnels,
  }
}
