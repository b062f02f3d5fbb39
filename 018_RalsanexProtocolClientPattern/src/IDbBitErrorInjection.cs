/*
 * Database object for bit error injection, holding the selectable global injection mode and a
 * boolean injection status.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDbBitErrorInjection : IDbObject
    {
        IDbDataValidList<GlobalInjectionMode> Mode { get; }

        IDbData<bool> InjectionStatus { get; }
    }
}
