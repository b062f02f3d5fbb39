/*
 * Cancelable closing arguments with an integer reason code that handlers can read before setting
 * Cancel.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class ApplicationClosingEventArgs : CancelEventArgs
  {
    public ApplicationClosingEventArgs(int reasonCode)
    {
      ReasonCode = reasonCode;
    }

    public int ReasonCode { get; private set; }
  }
}
