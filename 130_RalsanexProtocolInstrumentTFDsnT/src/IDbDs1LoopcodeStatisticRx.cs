/*
 * Receive-side Ds1 loopcode status: whether a loopcode was received and whether loopback is
 * active, both as IDbData<bool>.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1LoopcodeStatisticRx : IDbObject
    {
        IDbData<bool> LoopcodeReceivedStatus { get; }

        IDbData<bool> LoopbackActiveStatus { get; } //Loopback is active
    }
}
