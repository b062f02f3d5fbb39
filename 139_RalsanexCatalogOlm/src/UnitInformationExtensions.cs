/*
 * Returns true when the unit's model name contains any of the given substrings, and false when
 * none are given.
 */
using System.Linq;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Catalog.Olm
{
    public static class UnitInformationExtensions
    {
        public static bool IsModel(this UnitInformation unit, params string[] modelNames)
        {
            return modelNames.Any(e => unit.ModelName.Contains(e));
        }
    }
}
