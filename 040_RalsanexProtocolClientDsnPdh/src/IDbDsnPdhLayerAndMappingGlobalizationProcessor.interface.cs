/*
 * Supplies read-only caption strings on top of the base object-processor contract. There are
 * captions for single levels (E4, E3, E2, E1, Ds3, Ds1) and for chained mappings such as E4E3E2E1.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbDsnPdhLayerAndMappingGlobalizationProcessor : IDbObjectProcessor
    {
        string E4Caption { get; }

        string E3Caption { get; }

        string E2Caption { get; }

        string E1Caption { get; }

        string Ds3Caption { get; }

        string Ds1Caption { get; }

        /// <summary>
        /// Every chained caption name lists its levels from higher to lower number; for example,
        /// E4E3E2 spans three levels.
        /// </summary>
        string E4E3E2Caption { get; }

        string E3E2E1Caption { get; }

        string E3E2Caption { get; }

        string E2E1Caption { get; }

        string Ds3Ds1Caption { get; }

        string Ds3E1Caption { get; }

        string E4E3Caption { get; }

        string E4E3E2E1Caption { get; }
    }
}
