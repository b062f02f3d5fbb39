/*
 * Six detector types with implicit values 0 to 5, read and written through the calibration
 * PowerMeterDetectorType property, where None is 0.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EPowerMeterDetectorType
    {
        PowerMeterDetectorType_None,
        PowerMeterDetectorType_NA,
        PowerMeterDetectorType_Ge,
        PowerMeterDetectorType_GeX,
        PowerMeterDetectorType_InGaAs,
        PowerMeterDetectorType_InGaAsX
    }
}
