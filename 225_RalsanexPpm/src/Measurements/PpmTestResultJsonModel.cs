/*
 * JSON shape of a test result: the base fields plus a list of layer results, which may be null.
 */
using System.Collections.ObjectModel;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Ppm.Measurements
{
    public class PpmTestResultJsonModel : TestResultJsonModel
    {
        public Collection<LayerResultJsonModel> LayerResults { get; set; } = null!;
    }
}
