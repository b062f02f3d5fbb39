/*
 * Creates the timing transmit and receive objects for a work context and test application context,
 * and exposes them only through the IClockSyncFactory interface; each call returns a new instance,
 * and the factory keeps no state of its own.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    [CoverageExcludeAttribute]
    public class ClockSyncFactory : IClockSyncFactory
    {
        #region IClockSyncFactory Members

        ITAExternalTimingTx IClockSyncFactory.CreateTAExternalTimingTx(IWorkContext workContext, IDbObjectID testAppContext)
        {
            return new TAExternalTimingTx(workContext, testAppContext);
        }
        ITAExternalTimingRx IClockSyncFactory.CreateTAExternalTimingRx(IWorkContext workContext, IDbObjectID testAppContext)
        {
            return new TAExternalTimingRx(workContext, testAppContext); 
        }

        #endregion
    }
}
