/*
 * Serializable trial-reset type that adds nothing to TrialBase except its two constructors.
 */
using System;

namespace Ralsanex.Kernos.Licensing.Data
{
  [Serializable]
  public class TrialReset : TrialBase
  {
    public TrialReset()
    {
    }

    /// <summary>
    /// Hands all three arguments unchanged to the TrialBase constructor.
    /// </summary>
    public TrialReset(string serialNumber, string identifier, int trialIdentifier)
      : base(serialNumber, identifier, trialIdentifier)
    {
    }
  }
}
