/*
 * Read side of the Oh settings object: direction, transmit and receive timeslots each held with a
 * valid range, and the index of the byte viewed in detail.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbOhSettings : IDbObject
    {
        IDbData<Direction> SdhDirection { get; }
        IDbDataValidRange<int> TxTimeslot { get; }
        IDbDataValidRange<int> RxTimeslot { get; }
        IDbData<int> ViewedByteDetailIndex { get; }
    }
}
