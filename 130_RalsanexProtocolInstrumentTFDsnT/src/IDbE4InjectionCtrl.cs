/*
 * Set-only E4 injection controller. It writes the alarm type, the manual and automated error
 * types, and the spare-bit value, which is named G751 as on E3.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE4InjectionCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseInjectionCtrl,
        IDbObjectController

    {
        E4AlarmType AlarmType { set; }

        E4ErrorType ManualErrorType { set; }

        E4ErrorType AutomatedErrorType { set; }

        byte SpareBitG751 { set; }
    }
}
