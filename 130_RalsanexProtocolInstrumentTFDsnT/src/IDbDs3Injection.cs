/*
 * Read-side Ds3 injection choices on top of IDbBaseInjection: the alarm type and separate manual
 * and automated error types.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs3Injection : IDbBaseInjection, IDbObject

    {
        IDbDataValidList<Ds3AlarmType> AlarmType { get; }

        IDbDataValidList<Ds3ErrorType> ManualErrorType { get; }
        IDbDataValidList<Ds3ErrorType> AutomatedErrorType { get; }
    }
}
