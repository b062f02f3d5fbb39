/*
 * Cancelable notice of a component about to be registered; Cancel starts false, so registration
 * proceeds unless a handler sets it.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class ComponentRegisteringEventArgs : CancelEventArgs
  {
    public ComponentRegisteringEventArgs(Component component)
    {
      Component = component;
      Cancel = false;
    }

    public Component Component { get; private set; }
  }
}
