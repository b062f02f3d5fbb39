/*
 * Holds the selectable T50Padding choices for traces and labels: one valid list for 16 bytes and
 * one for 64 bytes.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbTracesLabelsPaddingSettings : IDbObject
    {
        IDbDataValidList<T50Padding> PaddingFor16Bytes { get; }
        IDbDataValidList<T50Padding> PaddingFor64Bytes { get; }
    }
}
