/*
 * Read-only hardware description: model, revision, detector kind, a high-power flag, and the
 * measurable power range given in both dBm and watts.
 */
using Ralsanex.Common.Models;
using Ralsanex.Mpc.Instruments.Optical;

namespace Ralsanex.Mpc.Instruments
{
    public interface IInstrumentInfo
    {
        string ModelName { get; }
        int RevisionNumber { get; }
        DetectorKind DetectorKind { get; }
        bool HighPowerDetector { get; }
        Range<double> PowerValueRangedBm { get; }
        Range<double> PowerValueRangeWatts { get; }
    }
}
