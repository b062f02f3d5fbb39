/*
 * Attaches a Unit to a field, property, parameter or return value, at most once per target and
 * without inheritance.
 */
namespace Ralsanex.Kernos {
  using System;

  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
  public sealed class UnitAttribute : Attribute {
    private readonly Unit unitValue;

    [CLSCompliant(false)]
    public UnitAttribute(Unit unit) {
      unitValue = unit;
    }

    /// <summary>
    /// A CLS-compliant alternative to the Unit overload; the number is cast to Unit without a range
    /// check.
    /// </summary>
    public UnitAttribute(int unit) {
      unitValue = (Unit)unit;
    }

    [CLSCompliant(false)]
    public Unit Unit {
      get { return unitValue; }
    }
  }
}
