/*
 * Controller counterpart of the lane error display selector settings; here the three selectors can
 * only be written, not read.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDbLanesErrorAlarmDisplaySelectorSettingsCtrl : IDbObjectController, IDbObjectProcessor
    {
        ErrorAlarmDisplaySelector BitErrorSelector { set; }

        ErrorAlarmDisplaySelector Mismatch0Selector { set; }

        ErrorAlarmDisplaySelector Mismatch1Selector { set; }
    }
}
