using System;

namespace Ralsanex.Opm.Kernos
{
    /// <summary>
    /// Thrown when no conversion exists between two units.
    /// </summary>
    public class ImpossibleConvertException : Exception
    {
        public ImpossibleConvertException(Unit originalUnit, Unit newUnit)
            : base(originalUnit == Unit.None && newUnit == Unit.None
                ? Messages.ImpossibleConvert()
                : Messages.ImpossibleConvert(originalUnit, newUnit))
        {
            OriginalUnit = originalUnit;
            NewUnit = newUnit;
        }

        public Unit OriginalUnit { get; }

        public Unit NewUnit { get; }
    }
}
