/*
 * Read-only database view of E2 injection settings, combining the base injection view with the
 * generic object. The alarm type and both error types are valid-lists of E2 enums. The G742 spare
 * bit and its mask are byte ranges.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE2Injection : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseInjection,
        IDbObject

    {
        #region Properties

        IDbDataValidList<E2AlarmType> AlarmType { get; }

        IDbDataValidList<E2ErrorType> ManualErrorType { get; }

        IDbDataValidList<E2ErrorType> AutomatedErrorType { get; }

        IDbDataValidRange<byte> SpareBitG742 { get; }

        IDbDataValidRange<byte> SpareBitG742Mask { get; }

        #endregion
    }
}
