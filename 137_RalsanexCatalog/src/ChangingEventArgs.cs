/*
 * Announces a pending value change with old and new values; inheriting CancelEventArgs lets a
 * handler veto it by setting Cancel.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class ChangingEventArgs : CancelEventArgs
  {
    public ChangingEventArgs(object oldValue,
      object newValue)
    {
      OldValue = oldValue;
      NewValue = newValue;
    }

    public object OldValue { get; private set; }
    public object NewValue { get; private set; }
  }
}
