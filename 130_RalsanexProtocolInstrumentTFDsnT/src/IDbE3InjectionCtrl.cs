/*
 * Set-only E3 injection controller. It writes the alarm type, the manual and automated error
 * types, and the G751 spare-bit value as single values.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE3InjectionCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseInjectionCtrl,
        IDbObjectController

    {
        E3AlarmType AlarmType { set; }

        E3ErrorType ManualErrorType { set; }

        E3ErrorType AutomatedErrorType { set; }

        byte SpareBitG751 { set; }
    }
}
