/*
 * Numeric codes for instrument messages; Unknown is 0, the default value of the enum.
 */
namespace Ralsanex.Mpc.Instruments
{
    public enum MessageId
    {
        Unknown = 0,
        GetPowerValue = 40,
        /// <summary>
        /// Members without an explicit value count up from 40, so SetWavelengthIndex is 41 and
        /// DeleteStoredMeasures is 53.
        /// </summary>
        SetWavelengthIndex,
        GetWavelengthIndex,
        SetRealTimeClock,
        GetRealTimeClock,
        SetMinPowerFail,
        GetMinPowerFail,
        Calibrate,
        GetSupportedWavelengthsQty,
        GetSupportedWavelength,
        GetRevisionNumber,
        GetStoredMeasuresQty,
        GetStoredMeasure,
        DeleteStoredMeasures,
        /// <summary>
        /// Codes 56 to 59 are set explicitly and are not in numeric order.
        /// </summary>
        SetShutdownCount = 57,
        GetShutdownCount = 58,
        SetPowerOffset = 56,
        GetPowerOffset = 59,
    }
}
