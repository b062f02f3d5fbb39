/*
 * Extends the DS1 alarm-and-error factory with one method that builds the single-port pattern
 * presenter from its view alone.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDs1PatternAlarmErrorPresenterFactory : IDsnPdhDs1AlarmErrorPresenterFactory, ITypedFactory
    {
        PatternSinglePortAlarmsErrorsPresenter CreatePatternSinglePortAlarmsErrorsAppControlPresenter( IPatternSinglePortAlarmsErrorsView view );
    }
}
