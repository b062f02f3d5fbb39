/*
 * Write-only control for the two frequency-offset thresholds; the read-side interface exposes the
 * same names as IDbData<double> getters.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneControllerFrequencyInjectionRxCtrl : IDbBaseInjectionCtrl, IDbObjectController, IDbObjectProcessor
    {
        double FrequencyOffsetAboveThreshold { set; }
        double FrequencyOffsetBelowThreshold { set; }
    }
}
