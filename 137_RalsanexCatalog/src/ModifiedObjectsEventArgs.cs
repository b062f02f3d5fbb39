/*
 * Collects the modified objects into a new list; a null params array yields an empty list rather
 * than null.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class ModifiedObjectsEventArgs : EventArgs
  {
    public ModifiedObjectsEventArgs(params object[] modifiedObjs)
    {
      Objects = (modifiedObjs != null ?
        new List<object>(modifiedObjs) : new List<object>());
    }

    public List<object> Objects { get; private set; }
  }
}
