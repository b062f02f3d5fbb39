/*
 * Adds PipelineAcquisition after the four interop EAcquisitionState values, same order.
 */
namespace Ralsanex.Otdr.Instrument {
    public enum AcquisitionState {
        Idle,
        Otdr,
        AutoSettings,
        FirstConnectorCheck,
        PipelineAcquisition,
    }
}
