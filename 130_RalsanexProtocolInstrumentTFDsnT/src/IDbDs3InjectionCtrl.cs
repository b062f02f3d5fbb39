/*
 * Controller that sets the Ds3 injection alarm type and the manual and automated error types,
 * alongside the IDbBaseInjectionCtrl members.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs3InjectionCtrl : IDbBaseInjectionCtrl, IDbObjectController, IDbObjectProcessor
    {
        Ds3AlarmType AlarmType { set; }
        Ds3ErrorType ManualErrorType { set; }
        Ds3ErrorType AutomatedErrorType { set; }
    }
}
