/*
 * Cloneable converter of a value between units named by strings, with a call that checks allowed
 * units.
 */
using System;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IValueConverter : ICloneable
    {
        Double ConvertToUnit(Double currentValue, String currentUnit, String unitToConvert);
        string AllowedUnit(string newValue);
    }
}
