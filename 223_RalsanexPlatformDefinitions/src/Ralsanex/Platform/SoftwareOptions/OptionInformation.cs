using System;

namespace Ralsanex.Platform.SoftwareOptions
{
    /// <summary>
    /// An option and its current state as the platform's option manager reports it; the same record
    /// as the Kernos option information, so either can be handed where the other is read.
    /// </summary>
    [Serializable]
    public class OptionInformation : Ralsanex.Kernos.SoftwareOptions.OptionInformation
    {
    }
}
