/*
 * Exposes extra measurement details: an integer wavelength, DWDM and CWDM flags, and string ITU
 * channel, frequency, real wavelength and DWDM channel name.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Interfaces
{
    public interface IExtendedMeasurement
    {
        int MeasurementWavelength { get; }
        bool IsDwdmMeasure { get; }
        bool IsCwdmMeasure { get; }
        string ItuChannel { get; }
        string Frequency { get; }
        string RealWavelength { get; }
        string DwdmChannelName { get; }

    }
}
