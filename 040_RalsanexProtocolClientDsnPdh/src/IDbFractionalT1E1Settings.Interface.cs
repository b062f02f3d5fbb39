/*
 * Describes a stored settings object holding two boolean idle-format flags and a channel-usage
 * string, each wrapped as database data.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbFractionalT1E1Settings : IDbObject
    {
        IDbData<bool> Ds0IdleBinaryFormat { get; }

        IDbData<bool> E0IdleBinaryFormat { get; }

        IDbData<string> ChannelUsage { get; }
    }
}
