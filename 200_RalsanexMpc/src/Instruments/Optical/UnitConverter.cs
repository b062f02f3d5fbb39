using Ralsanex.Opm.Kernos;
using Convert = Ralsanex.Opm.Kernos.Convert;

namespace Ralsanex.Mpc.Instruments.Optical
{
    /// <summary>
    ///     Service to convert different type of unit.
    /// </summary>
    sealed class UnitConverter : IUnitConverter
    {
        /// <summary>
        ///     Converts a value to a different unit.
        /// </summary>
        /// <param name="valueToConvert">Current value to convert</param>
        /// <param name="originalUnit">Unit of the current value</param>
        /// <param name="newUnit">Unit to convert to</param>
        /// <returns>Returns converted value in the new unit.</returns>
        public double ToUnit(double valueToConvert, KernosUnit originalUnit, KernosUnit newUnit) {
            // This is a thin wrapper over the static Kernos converter, so callers depend on
            // IUnitConverter instead of on the static class.
            return Convert.ToUnit(valueToConvert, (Unit)originalUnit, (Unit)newUnit);
        }
    }
}
