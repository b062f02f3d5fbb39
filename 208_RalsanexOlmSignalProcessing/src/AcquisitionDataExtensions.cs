// An acquisition brought down to the sampling of another, which MultiPulseNormalization calls on the acquisition itself
// where the OTDR signal processing (219) declares AcquisitionDataTools.DownSampleAcqData(acquisition, deltaT).
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class AcquisitionDataExtensions
    {
        internal static AcquisitionData DownSampleAcqData(this AcquisitionData acqData, AcquisitionData target)
        {
            return AcquisitionDataTools.DownSampleAcqData(acqData, target.DeltaT);
        }
    }
}
