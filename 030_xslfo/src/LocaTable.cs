/*
 * Holds a single integer that can be read, set and cloned.
 */
using System;

internal class LocaTable : ICloneable {
  private int value;

  public int getValue() {
    return value;
  }

  public void setValue(int value) {
    this.value = value;
  }

  /// <summary>
  /// MemberwiseClone copies the integer field, so the clone changes independently; any exception is
  /// wrapped in the project's exception type.
  /// </summary>
  public object Clone() {
    try {
      return base.MemberwiseClone();
    } catch(Exception e) {
      throw new torbera.exceptions.TORBERAException(e);
    }
  }
}
