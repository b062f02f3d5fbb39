/*
 * Holds a single boolean data item that reports whether the timeslot counts checked by the
 * fractional T1/E1 statistic are equal.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbFractionalT1E1Statistic : IDbObject

    {
        IDbData<bool> NumberOfTimeslotsAreEqual { get; }
    }
}
