/*
 * Three small enums: a measurement unit choice of dB, dBm, both or none, a selected measurement
 * kind, and a duplex direction.
 */
namespace Ralsanex.FastReporter.OltsPlug.Classes
{
   internal enum OltsMeasurementunit
    {
        None,
        dB,
        dBm,
        Both
    }

    public enum SelectedMeasurementsType
    {
        None,
        OLTS,
        iOLTS,
        OpmFasTest,
        Ppm1,
        Other
    }

    internal enum DuplexDirection
    {
        MainToRemote,
        RemoteToMain,
        None
    }
}
