/*
 * Set-only E2 injection controller. It writes the alarm type, the manual and automated error
 * types, and the G742 spare-bit value as single values.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE2InjectionCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseInjectionCtrl,
        IDbObjectController

    {
        E2AlarmType AlarmType { set; }

        E2ErrorType ManualErrorType { set; }

        E2ErrorType AutomatedErrorType { set; }

        byte SpareBitG742 { set; }
    }
}
