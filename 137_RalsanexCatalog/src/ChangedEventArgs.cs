/*
 * Reports a completed value change by carrying the old and new values as untyped objects, fixed at
 * construction.
 */
using System;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class ChangedEventArgs : EventArgs
  {
    public ChangedEventArgs(object oldValue,
      object newValue)
    {
      OldValue = oldValue;
      NewValue = newValue;
    }

    public object OldValue { get; private set; }
    public object NewValue { get; private set; }
  }
}
