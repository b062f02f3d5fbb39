/*
 * Carries the System.ComponentModel Component that has just been registered, read-only after
 * construction.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class ComponentRegisteredEventArgs : EventArgs
  {
    public ComponentRegisteredEventArgs(Component component)
    {
      Component = component;
    }

    public Component Component { get; private set; }
  }
}
