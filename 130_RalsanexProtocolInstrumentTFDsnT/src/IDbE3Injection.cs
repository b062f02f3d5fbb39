/*
 * Read-only database view of E3 injection settings, combining the base injection view with the
 * generic object. The alarm type and both error types are valid-lists of E3 enums. The G751 spare
 * bit and its mask are byte ranges.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE3Injection : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseInjection,
        IDbObject

    {
        #region Properties

        IDbDataValidList<E3AlarmType> AlarmType { get; }

        IDbDataValidList<E3ErrorType> ManualErrorType { get; }

        IDbDataValidList<E3ErrorType> AutomatedErrorType { get; }

        IDbDataValidRange<byte> SpareBitG751 { get; }

        IDbDataValidRange<byte> SpareBitG751Mask { get; }

        #endregion
    }
}
