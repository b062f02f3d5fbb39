/*
 * Returns true when the instrument's model name contains any of the given substrings, and false
 * when none are given.
 */
using System.Linq;

namespace Ralsanex.Catalog.Olm
{
    public static class IOlmInstrumentServiceExtensions
    {
        public static bool IsModel(this IOlmInstrumentService olmInstrument, params string[] modelNames)
        {
            return modelNames.Any(e => olmInstrument.ModelName.Contains(e));
        }
    }
}
