/*
 * Declares write-only started and stopped DataState values, plus start, stop and reevaluate state
 * operations.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IStateOperation
    {
        DataState StartedState { set; }
        DataState StoppedState { set; }

        void SetStartState();
        void SetStopState();
        void ReevaluateState();
    }
}
