/*
 * Turns one MPC measurement into a read-only collection of named CidmFile contents.
 */
using System.Collections.Generic;
using Ralsanex.Mpc.Conversion;

namespace Ralsanex.Mpc.Measurements.Conversion
{
    public interface ICidmConverter
    {
        IReadOnlyCollection<CidmFile> ConvertToCidmFiles(MpcMeasurement mpcMeasurement);
    }
}
