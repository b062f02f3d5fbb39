/*
 * Passes a help request's owner and target objects to handlers, both set once at construction.
 */
using System;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class HelpEventArgs : EventArgs
  {
    public HelpEventArgs(object owner, object target)
    {
      Owner = owner;
      Target = target;
    }

    public object Owner { get; private set; }
    public object Target { get; private set; }
  }
}
