/*
 * Log event container that also carries an integer test start time.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface ILogTestStartedEventContainer : ILogEventContainer
    {
        int StartTime { get; }
    }
}
