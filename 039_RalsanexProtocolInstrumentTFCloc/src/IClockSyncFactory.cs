using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    /// <summary>
    /// An interface which allows the creation of the ClockSync assembly factory.
    /// </summary>
    public interface IClockSyncFactory
    {
        /// <summary>
        /// Create a new instance of ITAExternalTimingTx test application.
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="testAppContext"></param>        
        /// <returns></returns>
        ITAExternalTimingTx CreateTAExternalTimingTx(IWorkContext workContext, IDbObjectID testAppContext);

        /// <summary>
        /// Create a new instance of ITAExternalTimingRx test application.
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="testAppContext"></param>
        /// <returns></returns>
        ITAExternalTimingRx CreateTAExternalTimingRx(IWorkContext workContext, IDbObjectID testAppContext);
    }
}
