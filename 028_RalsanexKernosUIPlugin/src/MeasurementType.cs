/*
 * Kinds of measurement; only a power-meter kind exists.
 */
namespace Ralsanex.Kernos.UI.Plugin
{
    public enum MeasurementType
    {
        Pm
    }
}
