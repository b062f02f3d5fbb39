/*
 * Public enum of four acquisition modes, in interop EAcquisitionMode's order.
 */
namespace Ralsanex.Otdr.Instrument {
    public enum AcquisitionMode {
        Time,
        RealTime,
        Averaging,
        ContinuousAveraging,
    }
}
