/*
 * Declares an object with setters for start-confirmed, stop-confirmed and initial states, plus its
 * ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IStateHandledObject
    {
        void SetObjectStateStartConfirmed();
        void SetObjectStateStopConfirmed();
        void SetInitialState();

        IDbObjectID ObjectID{get;}
    }
}
