/*
 * Read-only database view of E4 injection settings, combining the base injection view with the
 * generic object. The alarm type and both error types are valid-lists of E4 enums. The spare bit
 * here is named G751, like E3's, and comes with a mask; both are byte ranges.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE4Injection : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseInjection,
        IDbObject

    {
        #region Properties

        IDbDataValidList<E4AlarmType> AlarmType { get; }

        IDbDataValidList<E4ErrorType> ManualErrorType { get; }

        IDbDataValidList<E4ErrorType> AutomatedErrorType { get; }

        IDbDataValidRange<byte> SpareBitG751 { get; }

        IDbDataValidRange<byte> SpareBitG751Mask { get; }

        #endregion
    }
}
