/*
 * Tracks a configuration load operation: start and stop calls bracket it, and
 * IsConfigurationLoadOperationInProgress reports whether one is under way.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IDbDirectorConfigurationLoadOperationManagerProcessor : IDbObjectProcessor
    {
        bool IsConfigurationLoadOperationInProgress();
        void StartConfigurationLoadOperation(); 
        void StopConfigurationLoadOperation();
    }
}
