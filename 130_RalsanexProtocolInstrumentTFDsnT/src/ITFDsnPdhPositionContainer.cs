/*
 * Position of a tributary within the Dsn/Pdh hierarchy: the mapping, plus one ranged uint index
 * for each nesting step, such as the Ds2 number within a Ds3 or the E1 timeslot within an E2.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITFDsnPdhPositionContainer
    {
        IDbData<DsnPdhMapping> Mapping { get; }

        IDbDataValidRange<uint> Ds2NumberInDs3 { get; }

        IDbDataValidRange<uint> E1Ds1NumberInDs2 { get; }

        IDbDataValidRange<uint> E3TimeSlotInE4 { get; }

        IDbDataValidRange<uint> E2TimeSlotInE3 { get; }

        IDbDataValidRange<uint> E1TimeSlotInE2 { get; }
    }
}
