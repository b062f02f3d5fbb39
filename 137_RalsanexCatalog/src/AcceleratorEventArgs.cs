/*
 * Carries an accelerator and the key string that triggered it; Handled starts false so a handler
 * can mark the keystroke consumed.
 */
using System;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class AcceleratorEventArgs : EventArgs
  {
    public AcceleratorEventArgs(IAccelerator accelerator,
      string keys)
    {
      Accelerator = accelerator;
      Keys = keys;
      Handled = false;
    }

    public IAccelerator Accelerator { get; private set; }

    public string Keys { get; private set; }

    public bool Handled { get; set; }
  }
}
