/*
 * Extends the start/stop observer with data state control registration, either of one
 * IStateOperation or of an ICtrlDataState list with default state handling.
 */
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IStateControlHelper : IStartStopObserver
    {
        void RegisterDataStateCtrl(IStateOperation stateOperation);
        void RegisterDataStateCtrlWithDefaultStateHandling(IList<ICtrlDataState> dataStateList);
    }
}
